/*
 * Finds, creates and serializes objects whose type is discovered at run time, alongside small
 * interfaces for cancellation, messages, logging, progress and extra features. CodeAssemblies
 * loads and caches the assemblies beside the entry program, or in a web application's bin folder,
 * and FindType and ImplementorsOf search only that cached set. The creation helpers pick a type
 * from that set by name, by root XML element or by a constant field value. They then call a
 * matching constructor or the XmlSerializer.
 */
using System;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Reflection.Emit;
using System.Xml.Schema;
using System.Web;

namespace Lorletor.Utils {
	public interface IAmCancellable {
		void Cancel();
	}

	public interface IDisplayPopupMessages {
		void PopupMessage(String message, String caption);
	}

	public interface IDisplayStageMessages {
		void NewStage(String stage);
		void UpdateStage(String stage);
	}

	public interface IHandleLogFiles {
		void WriteLogEvent(string format, params object[] args);
	}

	public interface IHaveExtraFeatures<T> {
		List<Feature<T>> Features();
	}

	public interface IShowProgressBars {
		void AddProgressBar(int steps);
		void ProgressMade(int step);
		void ProgressTick();
	}

	public interface IWriteLogFiles {
		String LogFileName();
	}

	/// <summary>
	/// Provides an interface for finding assemblies with types in.
	/// This can be used to dynamically create objects (e.g. using from an XML file)
	/// </summary>
	public class Reflection {
		private static List<Assembly> assemblyCacheMyDir;
		public static List<Assembly> CodeAssemblies() {
			// The list is cached after the first scan even when it is empty, so later calls never
			// rescan and files added afterwards are not seen.
			List<Assembly> _assemblies = assemblyCacheMyDir;
			SearchOption so = SearchOption.TopDirectoryOnly;
			if (_assemblies == null) {
				_assemblies = new List<Assembly>();
				string[] patterns = { "*.dll", "*.exe" };
				foreach (string pat in patterns) {
					// When there is no entry assembly, the bin folder under the current HTTP
					// application's physical path is scanned instead.
					FileInfo[] fileinfos = 
						Assembly.GetEntryAssembly()==null?
							new DirectoryInfo(Path.Combine(HttpContext.Current.ApplicationInstance.Request.PhysicalApplicationPath, "bin")).GetFiles(pat, so)
							:new FileInfo(Assembly.GetEntryAssembly().Location).Directory.GetFiles(pat, so);

					foreach (FileInfo fi in fileinfos) {
						try {
							var a = Assembly.LoadFrom(fi.FullName);
							// prefer an already loaded assembly with the same full name
							foreach (var loadedassem in AppDomain.CurrentDomain.GetAssemblies())
								if (loadedassem.FullName == a.FullName) {
									a = loadedassem;
									break;
								}

							// Only assemblies with at least one type are kept; files that fail to
							// load or to list their types are passed over by the empty catch.
							if (a.GetTypes().Length > 0)
								_assemblies.Add(a);
						} catch {}
					}
				}
			}
			assemblyCacheMyDir = _assemblies;
			return _assemblies;
		}
		public static ObjectType CreateObject<ObjectType>(String type) where ObjectType : class {
			return CreateObject<ObjectType>(FindType(type, typeof(ObjectType)));
		}
		public static ObjectType CreateObject<ObjectType>(Type type) where ObjectType : class {
			return type.GetConstructor(new Type[0]).Invoke(new object[0]) as ObjectType;
		}
		public static ObjectType CreateXmlObject<ObjectType>(XmlDocument xml) where ObjectType : class {
			return CreateXmlObject<ObjectType>(xml, "{0}");
		}
		/// <summary>
		/// The root element's name fills the {0} in typeModify, so "My.{0}" with root &lt;Foo&gt;
		/// looks up "My.Foo". The type found must derive from or implement ObjectType, and it then
		/// deserializes the document.
		/// </summary>
		public static ObjectType CreateXmlObject<ObjectType>(XmlDocument xml,string typeModify) where ObjectType : class {
			MemoryStream mem = new MemoryStream();
			xml.Save(mem);
			mem.Seek(0, SeekOrigin.Begin);
			XmlTextReader r = new XmlTextReader(mem);
			// A null XmlResolver stops the reader from fetching external resources such as DTDs.
			r.XmlResolver = null;
			r.MoveToContent();
			return new XmlSerializer(FindType(String.Format(typeModify, r.Name), typeof(ObjectType))).Deserialize(r) as ObjectType;
		}

		/// <summary>
		/// First tries each assembly's lookup by full name, then scans for a matching simple name;
		/// interfaces are matched by name only, and only the second pass accepts baseType itself.
		/// </summary>
		public static Type FindType(string type, Type baseType) {
			var assems = CodeAssemblies();
			foreach (var assem in assems) {
				var t = assem.GetType(type);
				if (t != null && !t.IsAbstract)
					if (t.IsSubclassOf(baseType) || t.GetInterface(baseType.Name) != null)
						return t;
			}
			foreach (var assem in assems)
				foreach (var ot in assem.GetTypes())
					if (ot.Name == type && !ot.IsAbstract)
						if (ot == baseType || ot.IsSubclassOf(baseType) || ot.GetInterface(baseType.Name) != null)
							return ot;
			throw new NotImplementedException(String.Format("{0} type not found", baseType.Name));
		}

		/// <summary>
		/// Keeps each non-abstract type that derives from or implements every type in baseTypes; an
		/// empty collection matches all non-abstract types.
		/// </summary>
		public static List<Type> ImplementorsOf(ICollection<Type> baseTypes) {
			var objs = new List<Type>();
			var assems = CodeAssemblies();
			foreach (var a in assems)
				foreach (var t in a.GetTypes())
					if (!t.IsAbstract) {
						bool add = true;
						foreach (var b in baseTypes) {
							if (!t.IsSubclassOf(b) && t.GetInterface(b.Name) == null) {
								add = false;
								break;
							}
						}
						if (add && !objs.Contains(t)) objs.Add(t);
					}
			return objs;
		}

		public static XmlDocument CreateXmlDocument(object obj) {
			MemoryStream mem = new MemoryStream();
			new XmlSerializer(obj.GetType()).Serialize(mem, obj);
			mem.Seek(0, SeekOrigin.Begin);
			var xml = new XmlDocument();
			xml.Load(mem);
			return xml;
		}
		public static string XmlDocumentElementName<T>() where T : new () {
			// Serializes the default for a value type, or a new instance for a reference type, to
			// read the root element name the serializer would write.
			return CreateXmlDocument(default(T) != null ? default(T) : new T()).DocumentElement.Name;
		}

		/// <summary>
		/// Constructor parameter types come from the runtime types of conParams. Each implementor
		/// of BaseType is tried whose public constant named fieldName Equals typeid, and the boxed
		/// values must share a type, so an int constant never matches a long typeid. Types lacking
		/// the field or the constructor are skipped by the catch, and NotImplementedException ends
		/// the search.
		/// </summary>
		public static BaseType CreateObjectFor<BaseType,TypeIDType>(string fieldName, TypeIDType typeid, params object[] conParams) where BaseType : class {
			var types = conParams == null ? Type.EmptyTypes : new Type[conParams.Length];
			if(conParams!=null)
				for (int i = 0; i < conParams.Length; i++) types[i] = conParams[i].GetType();
			foreach (var t in ImplementorsOf(new[]{typeof(BaseType)})) {
				try {
					if (t.GetField(fieldName).GetRawConstantValue().Equals(typeid)) {
						BaseType cmd = t.GetConstructor(types).Invoke(conParams) as BaseType;
						if (cmd != null)
							return cmd;
					}
				} catch { }
			}
			throw new NotImplementedException();
		}

		public static object Create(Type type) {
			return type.GetConstructor(Type.EmptyTypes).Invoke(null);
		}
	}
}
