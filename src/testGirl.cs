/*
 * Holds three Animators, main, left and right, plus timing fields. Its ShowLeft, ShowRight and
 * ShowReload coroutines end at once.
 */
using System.Collections;
using AW;
using AW.UI;
using VELVEREN.Util;
using UnityEngine;

public class testGirl : MonoBehaviour
{
    public Animator mainAnim;
    public Animator leftAnim;
    public Animator rightAnim;

    private float animDeltatime;
    private float step;

	void Start ()
	{
	    
	}
	
	void Update ()
	{
	    
	}

	private IEnumerator ShowLeft()
	{
	    yield break;
	}

	private IEnumerator ShowRight()
	{
	    yield break;
	}

	private IEnumerator ShowReload()
	{
	    yield break;
	}
}
