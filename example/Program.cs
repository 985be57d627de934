/*
 * Drives the game from standard input. Main starts the scene whose index is the first argument, or
 * 0 if there is none. For each input line it sets the held inputs on Host, steps one or more
 * frames and prints Status. Status reads the shared engine state after those frames: the time, the
 * level, the Player's position, lives and parts, a fade while it is visible, quit, and the labels
 * from the last GUI pass.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: loads a scene, reads a line of held input per frame from standard input, steps
/// frames of 1/30 s and prints a status line after each input line.
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		Scenes.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
		for (string line; !Host.quit && (line = Console.ReadLine()) != null; ) {
			List<string> held = new List<string>(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			int frames = 1;
			// A "click X" line passes X to Host.click and holds nothing for that one frame.
			if (line.StartsWith("click ")) {
				Host.click = line.Substring(6);
				held.Clear();
			} else if (held.Count > 0 && held[held.Count - 1].StartsWith("*")) {
				// For "Right *10", held becomes [Right] and ten frames run with it held.
				frames = int.Parse(held[held.Count - 1].Substring(1));
				held.RemoveAt(held.Count - 1);
			}
			Host.Hold(held.ToArray());
			for (int i = 0; i < frames && !Host.quit; i++) Host.Step();
			Console.WriteLine(Status());
		}
	}

	public static string Status () {
		string status = "t=" + Time.time.ToString("0.00") + " level " + Application.loadedLevel;
		GameObject player = GameObject.Find("Player");
		if (player != null) {
			status += " | player " + player.transform.position + " lives " + player.GetComponent<playerMovement>().lives;
			Transform torsoPart = player.transform.Find("Torso"), legsPart = player.transform.Find("Legs");
			if (torsoPart != null) status += " torso " + torsoPart.GetComponent<torso>().activeTorso;
			if (legsPart != null) status += " legs " + legsPart.GetComponent<legs>().activeLegs;
		}
		if (iTween.cameraFade && iTween.cameraFade.renderer.material.GetColor("_Color").a > 0.01f) {
			status += " | fade " + iTween.cameraFade.renderer.material.GetColor("_Color");
		}
		if (Host.quit) status += " | quit";
		return status + (Host.drawn.Count > 0 ? " | gui: " + string.Join(", ", Host.drawn) : "");
	}
}
