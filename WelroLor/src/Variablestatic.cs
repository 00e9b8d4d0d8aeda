namespace WelroLor
{
    /// <summary>
    /// Values shared across the library that the calling program sets.
    /// </summary>
    public class Variablestatic
    {
        // The handle of the caller's main window; FileWatcher marshals its events onto that window's thread.
        public static int MainHandle;
    }
}
