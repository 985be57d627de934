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

	protected static playerMovement pm { get { return player.GetComponent<playerMovement>(); } }

	protected static T Find<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>Walks until the player's x passes the given x, or until the player is put back.</summary>
	protected static void WalkTo (float x) {
		float way = x > player.transform.position.x ? 1 : -1;
		for (int i = 0; i < 600 && (x - player.transform.position.x) * way > 0; i++) {
			float before = player.transform.position.x;
			Run(1, "Horizontal=" + way);
			if ((player.transform.position.x - before) * way < -0.5f) return;
		}
	}

	/// <summary>Walks into the part at x, presses Up (torso) or Down (legs) and waits out the lock.</summary>
	protected static void Attach (float x, int vertical) {
		WalkTo(x - 0.5f * (x > player.transform.position.x ? 1 : -1));
		Run(1, "Vertical=" + vertical);
		Run(35);
	}

	protected static void Click (string text) {
		Host.click = text;
		Run(1);
	}

	protected static string Drawn () {
		return string.Join(", ", Host.drawn);
	}

	protected static Vector2 Offset (Component sprite) {
		return sprite.renderer.material.GetTextureOffset("_MainTex");
	}

	protected static void Near (float expected, float actual) {
		Assert.InRange(actual, expected - 0.01f, expected + 0.01f);
	}
}
