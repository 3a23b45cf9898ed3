#region File Description
//-----------------------------------------------------------------------------
// ThreadPoolComponent.cs
//
// Stand-in for the thread pool game component the game loaded levels and
// graphics with (TaskFunction and TaskComplete are in src/Tasks.cs). Each task
// runs on the .NET ThreadPool, so the loading screen keeps animating. When a
// task ends, Update on the game thread calls its TaskComplete with the error (or
// null); a task that failed with no TaskComplete rethrows its error from Update.
//-----------------------------------------------------------------------------
#endregion

using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;

namespace SirBobsAdventure
{
	/// <summary>
	/// The handle of a queued task, handed back to its TaskComplete.
	/// </summary>
	public class Task
	{
		#region Fields
		internal TaskFunction m_function;
		internal TaskComplete m_complete;
		internal Exception m_error;
		#endregion	// Fields
	}	// class Task

	/// <summary>
	/// Runs tasks off the game thread and reports their ends on it.
	/// </summary>
	public class ThreadPoolComponent : GameComponent
	{
		#region Fields
		/// <summary>
		/// Tasks that have ended, waiting for Update to report them.
		/// </summary>
		ConcurrentQueue<Task> m_finished = new ConcurrentQueue<Task>();
		#endregion	// Fields

		public ThreadPoolComponent(Game game) : base(game) { }

		#region Methods
		/// <summary>
		/// Queues a task on the thread pool. It never runs inside this call.
		/// </summary>
		/// <param name="function">The work; it may use game.Content.</param>
		/// <param name="complete">Called from Update on the game thread once the work has ended; may be null.</param>
		/// <param name="state">Not used (the game always passes null).</param>
		public Task AddTask(TaskFunction function, TaskComplete complete, object state)
		{
			Task task = new Task();
			task.m_function = function;
			task.m_complete = complete;
			ThreadPool.QueueUserWorkItem(Run, task);
			return task;
		}	// AddTask

		/// <summary>
		/// Runs a task on a pool thread and keeps any error it throws.
		/// </summary>
		void Run(object state)
		{
			Task task = (Task)state;
			try { task.m_function(); }
			catch (Exception e) { task.m_error = e; }
			m_finished.Enqueue(task);
		}	// Run

		/// <summary>
		/// Reports the tasks that have ended: calls their TaskComplete, or rethrows
		/// the error of a task that has none.
		/// </summary>
		public override void Update(GameTime gameTime)
		{
			Task task;
			while (m_finished.TryDequeue(out task))
			{
				if (task.m_complete != null)
					task.m_complete(task, task.m_error);
				else if (task.m_error != null)
					ExceptionDispatchInfo.Capture(task.m_error).Throw();
			}
			base.Update(gameTime);
		}	// Update
		#endregion	// Methods
	}	// class ThreadPoolComponent
}
