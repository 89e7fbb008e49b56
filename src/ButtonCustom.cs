// The game's own button: a Button as its prefabs use it.
using UnityEngine.UI;

public class ButtonCustom : Button
{
}
