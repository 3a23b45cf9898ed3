#region File Description
//-----------------------------------------------------------------------------
// Storage.cs
//
// Stand-in for XNA 3.1's Microsoft.Xna.Framework.Storage, which MonoGame lacks.
// A device is a folder per title under the user's local application data
// (XDG_DATA_HOME on Linux); the title location is the folder the game runs from.
//-----------------------------------------------------------------------------
#endregion

using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
	/// <summary>
	/// The storage device: the local disk, always connected.
	/// </summary>
	public class StorageDevice
	{
		/// <summary>
		/// The local disk is always there.
		/// </summary>
		public bool IsConnected { get { return true; } }

		/// <summary>
		/// Opens (and creates) the container folder for this title.
		/// </summary>
		public StorageContainer OpenContainer(string titleName)
		{
			return new StorageContainer(titleName);
		}	// OpenContainer
	}	// class StorageDevice

	/// <summary>
	/// A title's storage: a real folder.
	/// </summary>
	public class StorageContainer : IDisposable
	{
		#region Fields
		string m_path;
		#endregion	// Fields

		public StorageContainer(string titleName)
		{
			m_path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), titleName);
			Directory.CreateDirectory(m_path);
		}	// StorageContainer(string titleName)

		/// <summary>
		/// The folder this container's files are kept in.
		/// </summary>
		public string Path { get { return m_path; } }

		/// <summary>
		/// The folder the game runs from, where Content/ lies.
		/// </summary>
		public static string TitleLocation { get { return AppContext.BaseDirectory; } }

		/// <summary>
		/// Nothing is held open.
		/// </summary>
		public void Dispose() { }
	}	// class StorageContainer
}	// namespace Microsoft.Xna.Framework.Storage
