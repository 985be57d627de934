using UnityEngine;
using Xunit;

public class PlayerTests : Play {
	[Fact]
	public void J1_HorizontalWalksAtMoveSpeedOnTheGroundAndTurnsTheSpotlight () {
		Level();
		player.transform.position = new Vector3(0, 3, 0);
		Run(30);
		Near(0.5f, player.transform.position.y);
		Assert.True(player.GetComponent<CharacterController>().isGrounded);
		Run(30, "Horizontal=1");
		Near(3, player.transform.position.x);
		Near(0.65f, player.transform.position.y);
		Assert.Equal(2, player.transform.Find("Spotlight").localPosition.x);
		Run(15, "Horizontal=-1");
		Near(1.5f, player.transform.position.x);
		Assert.Equal(-2, player.transform.Find("Spotlight").localPosition.x);
	}

	[Fact]
	public void J2_PauseStopsAndResumesAndRestartReloadsTheLevel () {
		Level();
		Run(31);
		Run(1, "Pause");
		Run(15, "Horizontal=1");
		Assert.Equal(0, player.transform.position.x);
		Run(1, "Pause");
		Run(15, "Horizontal=1");
		Near(1.5f, player.transform.position.x);
		GameObject before = player;
		Run(1, "Restart");
		Assert.False(before);
		Assert.Equal(0, player.transform.position.x);
		Assert.Equal(1, Application.loadedLevel);
	}
}
