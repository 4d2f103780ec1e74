/*
 * Types out a Text's existing content one character at a time: Start saves and clears the text,
 * and TypeText appends each letter, then waits one frame plus letterPause seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MissionStatement : MonoBehaviour
{
	
	public Text Statementtext;
	private string message;
	int n;
	
	public float letterPause = 0.2f;
	
	void Start ()
	{
	message = Statementtext.text;
	Statementtext.text = "";
	StartCoroutine (TypeText ());
	// The coroutine has already added the first letter by this point; n starts at the full length
	// and TypeText lowers it after each pause, ending at 0.
	n = message.Length;
	}
	
	void Update ()
	{

	

	
	}
	
	IEnumerator TypeText ()
	{
	foreach (char letter in message.ToCharArray()) {
	Statementtext.text += letter;
			yield return 0;
	yield return new WaitForSeconds (letterPause);
	n--;
	}
	} 
}
