/*
 * Creates, opens and converts SQL Server Compact configuration databases. CreateNew makes a fresh
 * file, applies every schema step and adds one default site. OpenExisting converts a .mdb file, or
 * one that fails to open as SQL Compact, by reading it through Jet OLE DB and copying each table's
 * rows into a new .sdf while keeping their old identity values. It then applies schema changes and
 * adds any missing zone groups in one transaction. The small command and parameter helpers are
 * shared by all these steps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Lorletor.Panel.ConfigTransfer.UK.Properties;
using System.Data.SqlServerCe;

namespace Lorletor.Panel.ConfigTransfer.UK
{
  /// <summary>
  /// Holds only static members; the connections returned by CreateNew and OpenExisting are open and
  /// left for the caller to close.
  /// </summary>
  public class Database
  {      
    /// <summary>
    /// OpenExisting tests the path's ending against this with a case-sensitive match, so a path
    /// ending in ".MDB" is not caught by that test.
    /// </summary>
    private const string MDB = ".mdb";
    private const string SDF = ".sdf";
    
    /// <summary>
    /// Pairs a panel's ID with its address; createZoneGroupsIfReq reads all panels into a list of
    /// these before it runs any other command.
    /// </summary>
    private class IDAndAddress
    {
      public int ID;
      public int Address;
      
      public IDAndAddress( int id, int address )
      {
        this.ID = id;
        this.Address = address;
      }
    };

    public static int getLastUsedID( IDbConnection db, IDbTransaction tx )
    {
      return Convert.ToInt32( createCommand( "SELECT @@IDENTITY", db, tx ).ExecuteScalar() );
    }

    public static IDbCommand createCommand( string sql, IDbConnection db )
    {
      return createCommand( sql, db, null );
    }

    /// <summary>
    /// tx may be null for work outside a transaction; the command is not disposed here, so the
    /// caller owns it.
    /// </summary>
    public static IDbCommand createCommand( string sql, IDbConnection db, IDbTransaction tx )
    {
      IDbCommand ret = db.CreateCommand();
      ret.Transaction = tx;
      ret.CommandText = sql;
      return ret;
    }
    
    /// <summary>
    /// Statements here use positional "?" marks, so the order of these calls must match the order
    /// of the marks in the SQL text.
    /// </summary>
    public static void addParameter( IDbCommand cmd, string name, object value )
    {
      IDataParameter dp = cmd.CreateParameter();
      dp.ParameterName = name;
      dp.Value = value;
      cmd.Parameters.Add( dp );
    }
    
    /// <summary>
    /// With overwrite set, an existing file at p is deleted before the engine creates a new one.
    /// </summary>
    public static IDbConnection CreateNew( string p, bool overwrite )
    {
      IDbConnection db = createNewInternal( p, overwrite );
      // A new file gets every schema step at once, then one default site.
      applySchemaChanges( db, true, false );
      
      using ( IDbCommand cmd = db.CreateCommand() )
      {
        cmd.CommandText = "INSERT INTO tblSite(Name) VALUES(?)";
        addParameter( cmd, "site", DbSchemas.DefaultSiteName );
        cmd.ExecuteNonQuery();
      }
      
      return db;
    }
    
    /// <summary>
    /// p is a value parameter, so when a conversion points it at a new .sdf, the caller's string
    /// still holds the old path.
    /// </summary>
    public static IDbConnection OpenExisting( string p, bool allowSchemaUpdates, bool allowFutureReading )
    {
      bool converted = false;
      
      // .mdb files are always copied into a new .sdf first, and p then points at that copy.
      if ( p.ToString().EndsWith( MDB ) )
      {
        upgradeOldMDB( ref p );
        converted = true;
      }
      
      IDbConnection db;
      try
      {
        // connect may itself upgrade an older SQL Compact file in place before opening it.
        db = connect( p );
      }
      catch ( SqlCeException )
      {
        // A file that SQL Compact rejects is read with the Jet provider instead; if that fails
        // too, its exception reaches the caller.
        upgradeOldMDB( ref p );
        converted = true;
        db = connect( p );
      }
      
      // A converted file is always brought up to the current schema, even when updates are not
      // allowed by the caller.
      applySchemaChanges( db, ( ( allowSchemaUpdates ) ? true : converted ), allowFutureReading );
      // Runs after the schema changes, so the zone group tables it fills match the current layout.
      createMissingData( db );
      return db;
    }
    
    /// <summary>
    /// Only DataSource is set, so the connection string is just the file path, with the builder
    /// handling any quoting.
    /// </summary>
    private static System.Data.SqlClient.SqlConnectionStringBuilder connStr( string path )
    {
      System.Data.SqlClient.SqlConnectionStringBuilder ret = new System.Data.SqlClient.SqlConnectionStringBuilder();
      ret.DataSource = path;
      return ret;
    }
    
    private static IDbConnection createNewInternal( string p, bool overwrite )
    {
      if ( overwrite && System.IO.File.Exists( p ) )
      {
        System.IO.File.Delete( p );
      }
      
      using ( SqlCeEngine engine = new SqlCeEngine( connStr(p).ConnectionString ) )
      {
        engine.CreateDatabase();
      }
      
      return connect( p );
    }
    
    /// <summary>
    /// A file in an older SQL Compact format is upgraded in place and the same connection is opened
    /// again; a second failure propagates.
    /// </summary>
    private static IDbConnection connect( string p )
    {
      IDbConnection db = new SqlCeConnection(connStr(p).ConnectionString);
      try
      {
        db.Open();
      }
      catch ( SqlCeInvalidDatabaseFormatException )
      {
        using ( SqlCeEngine engine = new SqlCeEngine( connStr(p).ConnectionString ) )
        {
          engine.Upgrade();
        }
        db.Open();
      }
      
      return db;
    }

    
    /// <summary>
    /// The target is the source path with its extension changed, so "site.mdb" gives "site.sdf",
    /// and any existing file of that name is deleted first.
    /// </summary>
    private static void upgradeOldMDB( ref string p )
    {
      string src = p;
      string tgt = System.IO.Path.ChangeExtension( src, SDF );
      
      OleDbConnectionStringBuilder scsb = new OleDbConnectionStringBuilder();
      scsb.Provider = "Microsoft.Jet.OLEDB.4.0";
      scsb.DataSource = src;

      using ( IDbConnection s = new OleDbConnection( scsb.ConnectionString )  )
      {
        s.Open();
        using ( IDbConnection t = createNewInternal( tgt, true ) )
        {
          // The target starts at schema 0 only, so the old data matches the first layout; later
          // steps run when the new file is opened.
          applySchemaChange( t, 0, true, "" );
          // Statements in sqlPreRun run before any data is copied, and those in sqlPosRun run
          // after every table has been copied.
          List<string> sqlPreRun = new List<string>();
          List<string> sqlPosRun = new List<string>();
          
          // The unique index makes duplicate stage allocations fail on insert, and those rows are
          // skipped because that table is copied with ignoreBadRows.
          sqlPreRun.Add( @"CREATE UNIQUE INDEX idx_stageallocation710_1 ON
                                     tblAllocatedDeviceList(ZonedDeviceStageID, AddressZonePanel);" );
          sqlPosRun.Add( "DROP INDEX tblAllocatedDeviceList.idx_stageallocation710_1;" );
          // Stages set to address, zone or panel mode with no allocations left are switched to
          // continuous global mode.
          sqlPosRun.Add(
                      @"update tblzoneddevicestages
                          set Continuous = 1, Address = 0, Zone = 0, Panel = 0, Global = 1
                          where zoneddevicestageid in(
                            select s.zoneddevicestageid
                            from tblzoneddevicestages s
                            left outer join tblallocateddevicelist al on
                                            s.zoneddevicestageid = al.zoneddevicestageid
                            where s.Continuous = 0 and s.Pulsing = 0 and
                                 (s.Address = 1 OR s.Zone = 1 OR s.Panel = 1)
                            group by s.zoneddevicestageid
                            having count(al.allocateddevicelistid) = 0)" );

          foreach ( string sql in sqlPreRun )
          {
            using ( IDbCommand cmd = Utils.Database.CreateCommand(sql, t) )
            {
              cmd.ExecuteNonQuery();
            }
          }
          
          // Parents are copied before children so the references are in place when each child row
          // is inserted.
          Dictionary<int, int> idMap;
          copyTableData( s, t, "tblSite", "siteid", false, out idMap );
          copyTableData( s, t, "tblPanel", "panelid", false, out idMap );
          copyTableData( s, t, "tblLoop", "loopid", false, out idMap );
          copyTableData( s, t, "tblZone", "zoneid", false, out idMap );
          copyTableData( s, t, "tblZonedDevice", "zoneddeviceid", false, out idMap );
          copyTableData( s, t, "tblDeviceOutputs", "deviceoutputid", false, out idMap );
          copyTableData( s, t, "tblZonedDeviceInputs", "zoneddeviceinputid", false, out idMap );
          copyTableData( s, t, "tblIsolateZoneDevice", "id", false, out idMap );
          copyTableData( s, t, "tblZonedDeviceStages", "zoneddevicestageid", false, out idMap );
          copyTableData( s, t, "tblAllocatedDeviceList", "allocateddevicelistid", true, out idMap );
          copyTableData( s, t, "tblPanelOutputs", "paneloutputid", false, out idMap );
          copyTableData( s, t, "tblAllocatedPanelOutputList", "allocatedpaneloutputlistid", false, out idMap );
          copyTableData( s, t, "tblPanelInputs", "panelinputid", false, out idMap );
          copyTableData( s, t, "tblTone", "soundertoneid", false, out idMap );
          
          foreach ( string sql in sqlPosRun )
          {
            using ( IDbCommand cmd = Utils.Database.CreateCommand(sql, t) )
            {
              cmd.ExecuteNonQuery();
            }
          }

          // p changes only after all copies and follow-up statements succeed, so an exception
          // leaves it at the source path.
          p = tgt;
        }
      }
    }
    
    /// <summary>
    /// "WHERE 1=0" returns no rows, but the reader still describes every column; names are
    /// lower-cased so the two databases' lists compare regardless of case.
    /// </summary>
    private static List<string> columns( IDbConnection db, string table )
    {
      List<string> ret = new List<string>();
      
      using ( IDbCommand cmd = db.CreateCommand() )
      {
        cmd.CommandText = string.Format("SELECT * FROM {0} WHERE 1=0", table );
        using ( IDataReader dr = cmd.ExecuteReader() )
        {
          for ( int i = 0; i < dr.FieldCount; i++ )
          {
            ret.Add( dr.GetName(i).ToLower() );
          }
        }
      }
      
      return ret;
    }
    
    /// <summary>
    /// Brackets let names that are reserved words or contain spaces work in SQL text; for example
    /// "order" becomes "[order]".
    /// </summary>
    private static string quote( string q )
    {
      return string.Format("[{0}]", q );
    }
    
    /// <summary>
    /// idMap maps each copied row's old key to the key given by the new table.
    /// </summary>
    private static void copyTableData( IDbConnection oldDB, IDbConnection newDB, string table, string identity,
                                       bool ignoreBadRows, out Dictionary<int, int> idMap )
    {
      idMap = new Dictionary<int, int>();
      // Only columns present in both databases are copied, so dropped or added columns are
      // ignored.
      List<string> cols = columns( oldDB, table ).FindAll(columns(newDB, table).Contains);
      using ( IDbCommand oldq = oldDB.CreateCommand() )
      {
        using ( IDbCommand newq = newDB.CreateCommand() )
        {
          // The select runs before the identity is removed from cols, so the reader still returns
          // it for each row.
          oldq.CommandText = string.Format("SELECT {0} FROM {1} ORDER BY {2}", string.Join(", ", cols.ConvertAll<string>(quote).ToArray() ), table, identity );
          using ( IDataReader r = oldq.ExecuteReader() )
          {
            while ( r.Read() )
            {
              int oid = Convert.ToInt32(r[identity]);
              using ( IDbCommand iq = newDB.CreateCommand() )
              {
                // The identity is still selected from the old table but is never inserted, since
                // the new table makes it.
                cols.Remove(identity);
                // The placeholder list is built by repeating ", ?" once per column and dropping
                // the first two characters: for 3 columns ", ?, ?, ?" becomes "?, ?, ?". With no
                // columns left, the string is empty and Remove throws.
                iq.CommandText = string.Format(
                  "INSERT INTO {0}({1}) VALUES({2})",
                  table,
                  string.Join(", ", cols.ConvertAll<string>(quote).ToArray() ),
                  new StringBuilder().Insert( 0, ", ?", cols.Count ).Remove( 0, 2 ).ToString() );

                // Resetting the identity seed to the old ID before each insert keeps the old key,
                // so child references stay valid.
                newq.CommandText = string.Format(
                  "ALTER TABLE {0} ALTER COLUMN {1} IDENTITY({2}, 1)",
                  table,
                  identity,
                  r[identity] );
                
                newq.ExecuteNonQuery();
                iq.Parameters.Clear();
                foreach ( string c in cols )
                {
                  // Empty or all-blank values are stored as NULL.
                  if ( r.IsDBNull( r.GetOrdinal(c) ) || r[c].ToString().Trim().Length == 0 )
                  {
                    addParameter( iq, c, DBNull.Value );
                  }
                  else
                  {
                    addParameter( iq, c, r[c] );
                  }
                }
                
                bool didit = false;
                // With ignoreBadRows, any failed insert is skipped and the copy moves on; without
                // it, the first failure stops the whole copy.
                if ( ignoreBadRows )
                {
                  try
                  {
                    iq.ExecuteNonQuery();
                    didit = true;
                  }
                  catch {}
                }
                else
                {
                  iq.ExecuteNonQuery();
                  didit = true;
                }
                  
                if ( didit )
                {
                  // idMap links old IDs to new ones; rows that fail are left out of it.
                  idMap[oid] = Utils.Database.GetLastUsedID(newDB);
                }
              }
            }
          }
        }
      }
    }

    // Goes from the most recent version downwards till there are no matches
    private static void applySchemaChanges( IDbConnection db, bool allowSchemaUpdates, bool allowFutureReading )
    {
      Utils.Database.ApplySchemaChanges( db, allowSchemaUpdates, allowFutureReading, null, int.MaxValue, Lorletor.Panel.ConfigTransfer.UK.Properties.DbSchemas.ResourceManager );
    }

    /// <summary>
    /// Runs a single numbered step; upgradeOldMDB calls it with step 0 and an empty app version.
    /// </summary>
    private static void applySchemaChange( IDbConnection db, int v, bool allowSchemaUpdates, string appversion )
    {
      Utils.Database.ApplySchemaChange( db, v, allowSchemaUpdates, appversion, Lorletor.Panel.ConfigTransfer.UK.Properties.DbSchemas.ResourceManager );
    }
    
    private static void createMissingData( IDbConnection db )
    {
      // Missing zone groups are added in one transaction so a failure leaves none of them.
      IDbTransaction tx = db.BeginTransaction();
      try
      {
        createZoneGroupsIfReq( db, tx );

        tx.Commit();
      }
      catch
      {
        tx.Rollback();
        throw;
      }
    }
    
    /// <summary>
    /// For each panel, this finds which zone group numbers from 1 to 250 exist and creates every
    /// missing one along with its link row. A panel with groups 1 to 248 gets new groups 249 and
    /// 250, linked to zones 249 and 250.
    /// </summary>
    private static void createZoneGroupsIfReq( IDbConnection db, IDbTransaction tx )
    {
      // All panel rows are read first, so this reader is closed before the zone group queries run
      // on the same connection.
      List<IDAndAddress> entries = new List<IDAndAddress>();
      using ( IDbCommand cmd = createCommand( 
                  @"SELECT PanelID, Address
				  FROM tblPanel p", db, tx ) )
      {
        using ( IDataReader dr = cmd.ExecuteReader() )
        {
          while ( dr.Read() )
          {
            entries.Add( new IDAndAddress(Convert.ToInt32(dr["PanelID"]), Convert.ToInt32(dr["Address"])) );
          }
        }
      }
      
      using ( IDbCommand q = createCommand( 
                  @"SELECT zg.ZoneGroupID, zg.Number
				      FROM tblZoneGroups zg
                      INNER JOIN tblPanel p on zg.PanelID = p.PanelID
                      WHERE p.PanelID = ?", db, tx ) )
      {
        foreach ( IDAndAddress entry in entries )
        {
          // Zone groups 1-250 are tracked per panel; a null slot means that number is missing.
          int?[] found = new int?[250];
          for ( int i = 0; i < found.Length; i++ )
          {
            found[i] = null;
          }
          
          // The same query is reused for every panel, so the previous panel's ID parameter is
          // cleared first.
          q.Parameters.Clear();
          addParameter( q, "id", entry.ID );
          
          using ( IDataReader dr = q.ExecuteReader() )
          {
            while ( dr.Read() )
            {
              // Convert.ToByte throws for numbers above 255, and a Number of 0 gives index -1,
              // which throws.
              byte number = Convert.ToByte(dr["Number"]);
              int intNumber = number - 1;
              // Numbers 251 to 255 pass Convert.ToByte but give an index of 250 or more, so they
              // are ignored; for example, 251 gives index 250.
              if ( intNumber < found.Length )
              {
                found[intNumber] = Convert.ToInt32(dr["ZoneGroupID"]);
              }
            }
          }
          
          // Both insert commands are reused for every missing number, and their parameters are
          // cleared after each run so they can be filled again in order.
          using ( IDbCommand ins = createCommand( 
                                  @"INSERT INTO tblZoneGroups(PanelID, Number)
				        VALUES(?, ?)", db, tx ) )
          {
            using ( IDbCommand lnk = createCommand( 
                                    @"INSERT INTO tblZoneGroupZones(ZoneGroupID, PanelAddress, ZoneNumber)
					        VALUES(?, ?, ?)", db, tx ) )
            {
              for ( int i = 0; i < found.Length; i++ )
              {
                if ( !found[i].HasValue )
                {
                  // Each missing group is created and linked to its own zone number on the local
                  // panel, address 0.
                  int num = i + 1;
                  addParameter( ins, "panelID", entry.ID );
                  addParameter( ins, "number", num );
                  ins.ExecuteNonQuery();
                  ins.Parameters.Clear();
                  // This is read after the group insert and before the link insert, so it returns
                  // the new ZoneGroupID that the link row points to.
                  int id = getLastUsedID(db, tx );
                  addParameter( lnk, "gid", id );
                  addParameter( lnk, "paneladdress", 0 );
                  addParameter( lnk, "zonenumber", num );
                  lnk.ExecuteNonQuery();
                  lnk.Parameters.Clear();
                }
              }
            }
          }
        }
      }
    }
  }
}
