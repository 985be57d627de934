/*
 * Cycles a TextMesh through team members and their titles, five seconds each. Update starts the
 * coroutine whenever isPresenting is false. The coroutine sets the flag first, advances the entry
 * through changeText, waits, then clears the flag so the next Update shows the next entry.
 */
using UnityEngine;
using System.Collections;

public class creditsBehaviour : MonoBehaviour {

	private int numberOfTeamMembers;
	private bool isPresenting;

	/// <summary>
	/// Starts at the last index, so the first changeText wraps 4+1=5 to 0 and shows the first
	/// member.
	/// </summary>
	private int nextMember = 4;
	private static string[] teamMembers = new string[] {"Aku Testinen","Ville Esimerkki","Matti Malli","Pekka \"Pixel\" Harjoitus","Olli Otos"};
	/// <summary>
	/// Indexed in step with teamMembers, so it needs one entry per member.
	/// </summary>
	private static string[] titles = new string[] {"Game Mechanics Programming\nGame Design\nLevel Design",
		"Soundtrack\nSound Effects\nAnimation Programming\nLevel Design",
		"Character Design\n2D Game Art\nLevel Design",
		"Production\n3D Art\nLevel Design\nGame Design",
		"Game Design\nLevel Design\n2D UI Art\n3D Art\nUI Programming"};
	TextMesh textMesh;

	void Start () {
		numberOfTeamMembers = teamMembers.Length;
		textMesh = GetComponent<TextMesh>();
	}

	void Update () {
	    if(isPresenting == false) {
			StartCoroutine("printMemberAndTitle");
	    }
	}
	void changeText() {
		nextMember++;
		if (nextMember == numberOfTeamMembers) {
			nextMember=0;
			textMesh.text=teamMembers[nextMember]+"\n"+titles[nextMember];
		} else {
			textMesh.text=teamMembers[nextMember]+"\n"+titles[nextMember];
		}
	}

	IEnumerator printMemberAndTitle ()  {

		isPresenting = true;
		changeText();
		yield return new WaitForSeconds(5);
		isPresenting = false;
 	}
}
