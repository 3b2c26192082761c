using System;
using System.Drawing;
using System.Reflection;
using NetDataLib;


namespace ElteNo
{
	/// <summary>
	/// Description of BitmapStore.
	/// </summary>
	internal class BitmapStore
	{
		static private String nameSpace = "ElteNo.Resources";
		
		/// <summary>
		/// Looks up "ElteNo.Resources." plus name; "warn.png" becomes
		/// "ElteNo.Resources.warn.png". A missing resource is reported and null is returned.
		/// </summary>
		static public Bitmap GetBitmap ( string name )
		{
			Assembly _assembly = Assembly.GetExecutingAssembly();
			Bitmap  _bitmap = null;
			
			try 
			{
				_bitmap = new Bitmap(_assembly.GetManifestResourceStream( BitmapStore.nameSpace + "." + name ));
			} 
			catch (Exception ex) 
			{
				ClientWarningManager.@get().reportException(ex,"BitmapStore.GetBitmapCan't find the bitmap: "+name);
			}
			return _bitmap;
		}
	}
}
