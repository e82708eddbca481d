/*
 * Types one of three dialogue strings into a UI Text one character at a time. Setting the static
 * diagInt to 1, 2 or 3 makes Update clear the display, load diag1, diag2 or diag3, restart the
 * Dialog coroutine and reset diagInt to 0. Dialog appends to demtext, which Update copies to the
 * Text every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Dialoguebox : MonoBehaviour {

    public Text textyy;
    public string theText;
    public string demtext;
    public int leters;
    public int wot;
    public string diag1;
    public string diag2;
    public string diag3;
    public static int diagInt = 0;

	// Use this for initialization
	void Start ()
    {
        // Starts diag1 on the first Update.
        diagInt = 1;
        wot = theText.Length;
        leters = 0;        
	}
	
	// Update is called once per frame
	void Update () {

        if(diagInt == 1 )
        {
            textyy.GetComponent<Text>().text = demtext = string.Empty;
            theText = diag1;
            wot = theText.Length;
            leters = 0;
            // Ends any line still typing, so only one coroutine appends to demtext.
            StopAllCoroutines();
            StartCoroutine(Dialog());
            diagInt = 0;
        }

        if (diagInt == 2 )
        {
            textyy.GetComponent<Text>().text = demtext = string.Empty;
            theText = diag2;
            wot = theText.Length;
            leters = 0;
            StopAllCoroutines();
            StartCoroutine(Dialog());
            diagInt = 0;
        }

        if (diagInt == 3 )
        {
            textyy.GetComponent<Text>().text = demtext = string.Empty;
            theText = diag3;
            wot = theText.Length;
            leters = 0;
            StopAllCoroutines();
            StartCoroutine(Dialog());
            diagInt = 0;
        }

        textyy.GetComponent<Text>().text = demtext;
    }
    IEnumerator Dialog()
    {
        // The first character appears at once; an empty dialogue shows nothing.
        if (wot > 0)
            demtext += theText[leters];
 
        // Example: three characters appear at 0, 0.1 and 0.2 seconds.
        while (leters < wot - 1)
        {
            yield return new WaitForSeconds(0.1f);
            leters++;
            demtext += theText[leters];
        }
    }    
}
