using System;
using System.Threading;
using Microsoft.Xna.Framework;
using SirBobsAdventure;
using Xunit;

namespace SirBobsAdventure.Tests
{
	/// <summary>
	/// The component the game loads levels and graphics with, off the game thread.
	/// It never touches its Game, so none is made (two Games made at once by
	/// parallel tests would race in SDL).
	/// </summary>
	public class ThreadPoolComponentTests
	{
		[Fact]
		public void TaskRunsOffTheCallingThreadAndItsErrorReachesTaskComplete()
		{
			ThreadPoolComponent pool = new ThreadPoolComponent(null);
			int caller = Environment.CurrentManagedThreadId, worker = caller, reportedOn = 0;
			Exception thrown = new InvalidOperationException(), reported = null;
			Task queued = pool.AddTask(() => { worker = Environment.CurrentManagedThreadId; throw thrown; },
				(task, error) => { reported = error; reportedOn = Environment.CurrentManagedThreadId; }, null);
			for (int i = 0; i < 500 && reportedOn == 0; i++)
			{
				pool.Update(new GameTime());	// TaskComplete is called from here, on the game thread
				Thread.Sleep(10);
			}
			Assert.NotEqual(caller, worker);
			Assert.Same(thrown, reported);
			Assert.Equal(caller, reportedOn);
		}

		[Fact]
		public void ErrorWithoutTaskCompleteIsRethrownFromUpdate()
		{
			ThreadPoolComponent pool = new ThreadPoolComponent(null);
			pool.AddTask(() => { throw new InvalidOperationException(); }, null, null);
			Assert.Throws<InvalidOperationException>(() =>
			{
				for (int i = 0; i < 500; i++)
				{
					pool.Update(new GameTime());
					Thread.Sleep(10);
				}
			});
		}
	}
}
