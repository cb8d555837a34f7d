/*
 * Loads one icon by index from Shell32.dll in the large or small size and returns a clone of it.
 * The native handles are destroyed afterwards in every case.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
namespace Seltano.ToolLib.Platform
{
	public class ShellIcon
	{
		public static Icon GetIcon(int aiIndex, bool abLarge)
		{
			// Stays null when nothing is extracted or when an exception is caught and ignored
			// below.
			Icon icon = null;
			int iConRetVal = 0;
			IntPtr[] hIconEx = new IntPtr[]{IntPtr.Zero}, hIconEx2 = new IntPtr[]{IntPtr.Zero};

			try
			{
				// The output arrays swap places by size, so hIconEx2 always gets the requested
				// size and hIconEx gets the other.
				if(abLarge)
					iConRetVal = Win32.ExtractIconEx("Shell32.dll", aiIndex, hIconEx2, hIconEx, 1);
				else
					iConRetVal = Win32.ExtractIconEx("Shell32.dll", aiIndex, hIconEx, hIconEx2, 1);

				if(iConRetVal > 0 && hIconEx2[0] != IntPtr.Zero )
				{
					// The finally block still destroys both native handles after this return.
					icon = (Icon)Icon.FromHandle(hIconEx2[0]).Clone();
					return icon;
				}
			}
			catch(Exception)
			{
			}
			finally
			{
				// Clean up and destroy the Icon Handles
				foreach ( IntPtr hLIcon in hIconEx )
				{
					if(hLIcon != IntPtr.Zero)
						Win32.DestroyIcon(hLIcon);
				}

				foreach ( IntPtr hSIcon in hIconEx2 )
				{
					if(hSIcon != IntPtr.Zero)
						Win32.DestroyIcon(hSIcon);
				}
			}
			
			return icon;
		}
		private class Win32
		{
			[DllImport("Shell32.dll", EntryPoint="ExtractIconEx",CharSet=System.Runtime.InteropServices.CharSet.Auto)]
			public static extern int ExtractIconEx(string sFile, int nIconIndex, [Out()]IntPtr[] phIconLarge, [Out()]IntPtr[] phIconSmall, int nIcons);

			[DllImport("User32.dll", EntryPoint="DestroyIcon",CharSet=System.Runtime.InteropServices.CharSet.Auto)]
			public static extern int DestroyIcon(IntPtr hIcon);
		}
	}
}
