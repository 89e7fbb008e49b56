/*
 * Empty component: its Start and Update do nothing.
 */
using UnityEngine;

public class GoldPromptAnimation : MonoBehaviour
{
    private void Start()
    {
  
    }

    void Update ()
    {
		
	}
}
