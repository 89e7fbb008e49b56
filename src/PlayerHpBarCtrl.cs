using UnityEngine;
using UnityEngine.UI;

public class PlayerHpBarCtrl : MonoBehaviour
{
	public Slider playerHpSlider;
	public Slider interiorSlider;//What's coming in is what is seen and then slides down
	private float timeTakenDuringLerp;
	private float _timeStartedLerping;
	private bool _isLerping;
	private float fromValue;
	private float toValue;

	void Update()
	{
	}

	public void SetPlayerHp(float curHp)
	{
		// The fill is a fraction of StaticConstants.maxHp. For example, 30 hp out of 100 gives
		// 0.3.
		playerHpSlider.value = curHp / StaticConstants.maxHp;
	}

	// A hit: the interior bar shows at once where the health is going, not below empty; the bar
	// above slides down to it as the health follows over the hit reaction (SetPlayerHp).
	public void PlayerHPChange(int damage)
	{
		interiorSlider.value = Mathf.Max(0f, playerHpSlider.value - damage / StaticConstants.maxHp);
	}

	public void PlayerRelive()
	{
		SetPlayerHp(StaticConstants.maxHp);
		interiorSlider.value = playerHpSlider.value;
	}

	private void OnValueChange()
	{
		float timeSinceStarted = Time.time - _timeStartedLerping;
		float percentageComplete = timeSinceStarted / timeTakenDuringLerp;
		if (fromValue != playerHpSlider.value)
		{
			interiorSlider.value = Mathf.Lerp(fromValue, toValue, percentageComplete);
			_isLerping = true;
		}

		if (_isLerping)
		{
			if (percentageComplete == 1)
			{
				_isLerping = false;
			}
		}
		else
		{
			// When idle, the interior bar becomes the start value and the main bar the target,
			// with a 0.1 s duration.
			fromValue = interiorSlider.value;
			toValue = playerHpSlider.value;
			timeTakenDuringLerp = 0.1f;
		}
	}
}
