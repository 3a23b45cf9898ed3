using System;

namespace SirBobsAdventure
{
    /// <summary>
    /// The function a task executes.
    /// </summary>
    public delegate void TaskFunction();

    /// <summary>
    /// Called when a task has completed executing.
    /// </summary>
    public delegate void TaskComplete(Task task, Exception error);
}
