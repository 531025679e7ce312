/* Stand-in for the one call of Windows' user32.dll that the program makes (008 Windows.cs):
   LockWindowUpdate, which Mono's Windows Forms has no counterpart for. Windows Forms under Mono
   draws through X11, where there is nothing to lock: the call only reports success.
   Built with gcc into libuser32.so by Lorletor.csproj; Lorletor.dll.config maps user32.dll to it. */

int LockWindowUpdate(void *hWndLock)
{
	return 1;
}
