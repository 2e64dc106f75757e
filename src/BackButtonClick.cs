/*
 * Back navigation slides the current panel to x=1400 and the previous panel back to the origin,
 * both at once over 0.6 seconds with spring easing.
 */
using UnityEngine;

public class BackButtonClick : MonoBehaviour
{
    public RectTransform current;
    public RectTransform previous;
    public void Back_buttonClick()
    {
        LeanTween.move(current, new Vector3(1400f, 0, 0), 0.6f).setEase(LeanTweenType.easeSpring);
        LeanTween.move(previous, new Vector3(0f, 0, 0), 0.6f).setEase(LeanTweenType.easeSpring);
        // Buttons_panal is called with Vector3.one and null only when the previous panel carries a
        // MainMenuScene.
        if (previous.GetComponent<MainMenuScene>() != null)
        {
            previous.GetComponent<MainMenuScene>().Buttons_panal(Vector3.one, null);
        }
    }
}
