using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine's stand-in anew: no objects, time, input or saved keys left over.
/// </summary>
public abstract class Scene : IDisposable
{
	protected Scene()
	{
		Engine.Reset();
	}

	public void Dispose()
	{
		Engine.Reset();
	}
}
