/*
 * Shows health on a slider and colours the fill from the gradient by the current fraction of the
 * maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarraDeVida : MonoBehaviour
{
    public Slider slider;
    public Gradient gradient;
    public Image encher;

    public void SetarVidaMaxima(int vida)
    {
        slider.maxValue = vida;
        slider.value = vida;

        encher.color = gradient.Evaluate(1f);
    }

    public void SetarVida(int vida)
    {
        slider.value = vida;
        // At 25 of 100 health the fill takes the gradient colour at 0.25.
        encher.color = gradient.Evaluate(slider.normalizedValue);
    }
}
