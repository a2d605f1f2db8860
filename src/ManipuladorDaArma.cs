/*
 * Switches the serialized weapon logic object on or off.
 */
using UnityEngine;

public class ManipuladorDaArma : MonoBehaviour
{
    [SerializeField]
    private GameObject logicaDaArma;

    public void AtivarArma()
    {
        logicaDaArma.SetActive(true);
    }
    public void DesativarArma()
    {
        logicaDaArma.SetActive(false);
    }
}
