namespace Lorletor.Utils
{
    public abstract class AppData
    {
        //
        // For the purpose of AppSettings only
        //
        public bool IsLoaded;

        /// <summary>
        /// Settings file location, read by both Load and Save; it must be valid before any data has
        /// been loaded.
        /// </summary>
        public abstract string FilePath { get; }
        public virtual void PostLoadProcessing() { }
    }
}
