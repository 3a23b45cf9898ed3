using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

// One game and one device serve every test, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SirBobsAdventure.Tests
{
	/// <summary>
	/// The program's own PlatformerGame, made once, with its device (run under xvfb-run).
	/// MonoGame takes the thread that first touches it as its UI thread, so every test
	/// that uses the game or the device runs its body on that one thread through Run.
	/// </summary>
	static class Graphics
	{
		static readonly BlockingCollection<Action> m_work = new BlockingCollection<Action>();
		static PlatformerGame m_game;

		static Graphics()
		{
			Thread thread = new Thread(() => { foreach (Action action in m_work.GetConsumingEnumerable()) action(); });
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Runs the action on the game's thread and waits for it.
		/// </summary>
		public static void Run(Action action)
		{
			Exception error = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim())
			{
				m_work.Add(() => { try { action(); } catch (Exception e) { error = e; } done.Set(); });
				done.Wait();
			}
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		/// <summary>
		/// The game, created on first use (call from inside Run).
		/// </summary>
		public static PlatformerGame Game
		{
			get
			{
				if (m_game == null)
					m_game = new PlatformerGame();
				return m_game;
			}
		}

		/// <summary>
		/// Starts the game as Run does: Initialize and LoadContent in the first frame, then
		/// frames until the task runner has loaded the remaining graphics. A missing asset
		/// throws out of the frame that meets it.
		/// </summary>
		public static PlatformerGame Started
		{
			get
			{
				if (!Get<bool>(Game, "m_AllGraphicsLoaded"))
				{
					PlatformerGame.m_isGameStarted = false;
					Frames(() => Get<bool>(Game, "m_AllGraphicsLoaded"));
				}
				return Game;
			}
		}

		/// <summary>
		/// Runs frames of the game until the condition holds (at most two minutes).
		/// </summary>
		public static void Frames(Func<bool> until)
		{
			DateTime end = DateTime.Now.AddMinutes(2);
			do
			{
				Game.RunOneFrame();
				// The task runner waits for the UI thread once per texture: serve it between frames.
				for (int i = 0; i < 50 && !until(); i++)
				{
					RunQueuedWork();
					Thread.Sleep(2);
				}
			}
			while (!until() && DateTime.Now < end);
			Xunit.Assert.True(until(), "the game did not get there in time");
		}

		public static GraphicsDevice Device
		{
			get { return Game.GraphicsDevice; }
		}

		public static Texture2D Strip(int width, int height)
		{
			return new Texture2D(Device, width, height);
		}

		/// <summary>
		/// Runs what other threads (the game's task runner) asked of the UI thread, as
		/// MonoGame's own run loop does after each frame.
		/// </summary>
		public static void RunQueuedWork()
		{
			typeof(Microsoft.Xna.Framework.Game).Assembly.GetType("Microsoft.Xna.Framework.Threading")
				.GetMethod("Run", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, null);
		}

		/// <summary>
		/// A private field or property of the game, read by name.
		/// </summary>
		public static T Get<T>(object target, string name)
		{
			Type type = target.GetType();
			FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (field != null)
				return (T)field.GetValue(target);
			return (T)type.GetProperty(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
		}

		/// <summary>
		/// Calls a private method of the game by name.
		/// </summary>
		public static object Call(object target, string name, params object[] arguments)
		{
			return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, arguments);
		}
	}
}
