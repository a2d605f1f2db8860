/*
 * Tracks health from vidaMaxima down to zero, updating the BarraDeVida and raising one event per
 * hit: OnDanoEscudo while invulnerable, OnMorre on the killing hit, and OnTomarDano otherwise.
 */
using System;
using UnityEngine;
using UnityEngine.InputSystem.Composites;

public class Vida : MonoBehaviour
{
    [SerializeField] private int vidaMaxima = 100;
    public BarraDeVida barraDeVida;
    private int vida;
    private bool estaInvuneravel;

    public bool estaMorto => vida == 0; //visto em Player

    //eventos
    public event Action OnTomarDano;
    public event Action OnMorre;
    public event Action OnDanoEscudo;

    void Start()
    {
        vida = vidaMaxima;
        barraDeVida.SetarVidaMaxima(vidaMaxima);
    }

    public void SetarInvulnerabilidade(bool estaInvulneravel)
    {
        estaInvuneravel = estaInvulneravel;
    }

    public void CausarDano(int dano)
    {
        // Once health is zero, later hits raise no events, so OnMorre fires only once.
        if (vida == 0)
            return; //ja tá morto, não recebe mais dano

        if (estaInvuneravel)
        {
            OnDanoEscudo?.Invoke();
            return;
        }

        vida -= dano;
        barraDeVida.SetarVida(vida);

        if (vida < 0)
            vida = 0; //min value

        // With 20 health, a hit of 20 or 30 leaves zero and raises OnMorre instead of OnTomarDano.
        if (vida <= 0)
        {
            OnMorre?.Invoke();
            return;
        }

        Debug.Log(vida + " " + gameObject.name);
        OnTomarDano?.Invoke();
    }



}
