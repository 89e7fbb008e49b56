using UnityEngine;

namespace TrailsFX
{
	// The trail left behind a moving object (a swung arm); drawn by the renderer, so it holds no state here.
	public class TrailEffect : MonoBehaviour
	{
	}
}
