/*
 * Swaps UI panels: showing the controls hides the menu, hiding them restores it, and Comecar
 * replaces the menu with the story panel.
 */
using UnityEngine;

public class MostarControles : MonoBehaviour
{
    public GameObject controles;
    public GameObject menu;

    public GameObject historia;

    public void MostrarControles(){
        controles.SetActive(true);
        menu.SetActive(false);
    }
    public void EsconderControles(){
        controles.SetActive(false);
        menu.SetActive(true);
    }

    public void Comecar(){
        menu.SetActive(false);
        historia.SetActive(true);
    }
}
