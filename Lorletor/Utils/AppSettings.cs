/*
 * Keeps one shared instance of a settings type T, read from and written to the XML file named by
 * T.FilePath through XmlSerializer. Load replaces Default with either a fresh T (when no file
 * exists) or the deserialized one, sets IsLoaded only in the second case, and runs
 * PostLoadProcessing in both. Save writes the current Default back to that path, creating the
 * folder first.
 */
using System.IO;
using System.Xml.Serialization;

namespace Lorletor.Utils
{
    public abstract class AppSettings<T> where T : AppData, new()
    {
        //
        // Use a "mDefault" to provide a default instance
        // - This provides no-exception access to public members
        // - IsLoaded in the T/AppData class tells if the data was read from file
        //
        private static T mDefault = new T();
        /// <summary>
        /// Static fields are per closed generic type, so each T has its own Default; only Load can
        /// replace it.
        /// </summary>
        public static T Default
        {
            get { return mDefault; }
            private set { mDefault = value; }
        }

        public static void Load()
        {
            T data = Default;
            string path = data.FilePath;

            // Without a file, a new T with IsLoaded still false replaces any earlier Default.
            if (!File.Exists(path))
            {
                // default options 
                Default = new T();
                T dataLoaded = Default;
                dataLoaded.PostLoadProcessing();
                return;
            }

            using (FileStream stream = File.OpenRead(path))
            {
                // Now deserialize it.
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                Default = serializer.Deserialize(stream) as T;
                Default.IsLoaded = true;
                T dataLoaded = Default;
                dataLoaded.PostLoadProcessing();
            }
        }

        public static void Save()
        {
            T data = Default;
            string path = data.FilePath;
            string directory = Path.GetDirectoryName(path);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            using (FileStream stream = new FileStream(Default.FilePath, FileMode.Create, FileAccess.Write))
            {
                // Serialize it.
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(stream, Default);
            }
        }
    }
}
