using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs scenes as the start does: loads them, holds input and steps frames of 1/30 s.</summary>
public abstract class Play {
	protected Play () {
		Host.Reset();
		Host.rethrow = true;
	}

	protected static GameObject player { get { return GameObject.Find("Player"); } }

	protected static void Level (int level = 1) {
		Scenes.Start(level);
	}

	protected static void Run (int frames, params string[] held) {
		Host.Hold(held);
		for (int i = 0; i < frames; i++) Host.Step();
	}

	protected static Vector2 Offset (Component sprite) {
		return sprite.renderer.material.GetTextureOffset("_MainTex");
	}

	protected static void Near (float expected, float actual) {
		Assert.InRange(actual, expected - 0.01f, expected + 0.01f);
	}
}
