#region File Description
//-----------------------------------------------------------------------------
// GamerServices.cs
//
// Stand-in for XNA 3.1's Microsoft.Xna.Framework.GamerServices, which MonoGame lacks.
// It holds only the members the game calls. Nobody is signed in, the game counts as
// not bought (trial), and the storage selector hands back a connected device at once.
//-----------------------------------------------------------------------------
#endregion

using System;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
	/// <summary>
	/// The gamer services component: there is no service to pump, so it does nothing.
	/// </summary>
	public class GamerServicesComponent : GameComponent
	{
		public GamerServicesComponent(Game game) : base(game) { }
	}	// class GamerServicesComponent

	/// <summary>
	/// The system guide. It is never shown.
	/// </summary>
	public static class Guide
	{
		#region Fields
		static bool m_isTrialMode = true;
		#endregion	// Fields

		#region Properties
		/// <summary>
		/// The purchase check: the game is not bought. Only a test's own call to
		/// SimulateTrialMode changes it.
		/// </summary>
		public static bool IsTrialMode { get { return m_isTrialMode; } }

		/// <summary>
		/// Sets what IsTrialMode answers (XNA's own name for this setter).
		/// </summary>
		public static bool SimulateTrialMode { set { m_isTrialMode = value; } }

		/// <summary>
		/// The guide is never open.
		/// </summary>
		public static bool IsVisible { get { return false; } }
		#endregion	// Properties

		#region Methods
		/// <summary>
		/// Chooses the storage device at once: the result is already completed.
		/// </summary>
		public static IAsyncResult BeginShowStorageDeviceSelector(PlayerIndex player, AsyncCallback callback, object state)
		{
			StorageSelectorResult result = new StorageSelectorResult(state);
			if (callback != null)
				callback(result);
			return result;
		}	// BeginShowStorageDeviceSelector

		/// <summary>
		/// Hands back the connected device that the selector chose.
		/// </summary>
		public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
		{
			return new StorageDevice();
		}	// EndShowStorageDeviceSelector
		#endregion	// Methods

		/// <summary>
		/// The completed result of the storage selector.
		/// </summary>
		class StorageSelectorResult : IAsyncResult
		{
			object m_state;
			public StorageSelectorResult(object state) { m_state = state; }
			public object AsyncState { get { return m_state; } }
			public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(true); } }
			public bool CompletedSynchronously { get { return true; } }
			public bool IsCompleted { get { return true; } }
		}	// class StorageSelectorResult
	}	// class Guide

	/// <summary>
	/// How a gamer's presence reads to friends.
	/// </summary>
	public enum GamerPresenceMode
	{
		None = 0,
	}	// enum GamerPresenceMode

	/// <summary>
	/// A signed-in gamer's presence.
	/// </summary>
	public class GamerPresence
	{
		public GamerPresenceMode PresenceMode { get; set; }
		public int PresenceValue { get; set; }
	}	// class GamerPresence

	/// <summary>
	/// A gamer who is signed in.
	/// </summary>
	public class SignedInGamer
	{
		public GamerPresence Presence { get; } = new GamerPresence();
	}	// class SignedInGamer

	/// <summary>
	/// The sign-in service stand-in: nobody is ever signed in.
	/// </summary>
	public static class Gamer
	{
		public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
	}	// class Gamer

	/// <summary>
	/// The signed-in gamers by player: always empty.
	/// </summary>
	public class SignedInGamerCollection
	{
		public SignedInGamer this[PlayerIndex index] { get { return null; } }
	}	// class SignedInGamerCollection
}	// namespace Microsoft.Xna.Framework.GamerServices
