using UnityEngine;
using System.Collections.Generic;
using Cinemachine;

public class Alvejador : MonoBehaviour
{
    [SerializeField] private CinemachineTargetGroup cineTargetGroup;
    List<Alvo> alvos = new List<Alvo>();
    private Camera mainCamera;

    public Alvo alvoAtual { get; private set; }

    private void Start()
    {
        mainCamera = Camera.main;
    }

    void OnTriggerEnter(Collider other)
    {
        if (!other.TryGetComponent(out Alvo alvo))
            return;

        alvos.Add(alvo); //adiciona alvo a lista de alvos
        // Subscribing on enter means a destroyed target cleans itself out of the list even while
        // still inside the trigger.
        alvo.OnDestruido += RemoverAlvo; //inscreve RemoverAlvo no evento OnDestruido de Alvo
    }

    void OnTriggerExit(Collider other) //usa RemoverAlvo pq preciso checar se o retirado é o alvoAtual
    {
        if (!other.TryGetComponent(out Alvo alvo))
            return;

        RemoverAlvo(alvo);
    }

    /// <summary>
    /// Returns false when the list is empty or no target is on screen, leaving alvoAtual unchanged.
    /// </summary>
    public bool SelecionarAlvo()
    {
        if (alvos.Count == 0)
            return false;

        Alvo alvoProximoAoCentro = null;
        // Starting at infinity makes sure the first visible target always wins the first
        // comparison.
        float distanciaMaisCurta = float.PositiveInfinity; //valor mais alto que qq float

        foreach (Alvo alvo in alvos) //itera todos os alvos da lista
        {
            // Viewport coordinates run 0 to 1 across the screen, so the centre is (0.5, 0.5).
            Vector2 posicaoViewport = mainCamera.WorldToViewportPoint(alvo.transform.position); //posição do alvo na tela

            // Renderer.isVisible is true if any camera renders it, including the scene view, not
            // only the main camera.
            if (!alvo.GetComponentInChildren<Renderer>().isVisible)
                    continue;

            Vector2 distanciaCentro = posicaoViewport - new Vector2(0.5f, 0.5f); //0.5 ,0.5 é o centro da tela. Pega a distancia entre de quem ta na tela e esse ponto

            // Squared distance keeps the same ordering as real distance without a square root;
            // e.g. (0.2, 0.1) gives 0.05.
            if (distanciaCentro.sqrMagnitude < distanciaMaisCurta) //se essa distancia é menor que a atual
                {
                    alvoProximoAoCentro = alvo; //esse alvo é o mais proximo até agt
                    distanciaMaisCurta = distanciaCentro.sqrMagnitude; 
                }
        }

        if (alvoProximoAoCentro == null) //caso nenhum alvo esteja visível
            return false;

        //se achou algum -> 
        alvoAtual = alvoProximoAoCentro; //seta o melhor alvo
        // Weight 1 and radius 2 for the camera group; only the current target is ever added here.
        cineTargetGroup.AddMember(alvoAtual.transform, 1f, 2f); //adiciona ele ao grupo de alvo da camera
        return true;
    }

    /// <summary>
    /// Safe to call with nothing locked; it only clears the current target, not the list of
    /// candidates.
    /// </summary>
    public void Cancel()
    {
        if (alvoAtual == null)
            return;

        cineTargetGroup.RemoveMember(alvoAtual.transform);
        alvoAtual = null;
    }

    void RemoverAlvo(Alvo alvo) //é chamado quando o alvo é destruido/desinscrito do evento OnDestruido de varios alvos
    {
        if (alvoAtual == alvo) //se for o alvoAtual que foi destruido: tira ele do grupo de alvo da camera e seta alvoAtual como nulo
        {
            cineTargetGroup.RemoveMember(alvoAtual.transform);
            alvoAtual = null;
        }

        // Unsubscribing here keeps a target that leaves and re-enters from being subscribed twice.
        alvo.OnDestruido -= RemoverAlvo; //desinscreve o alvo que foi destruido
        alvos.Remove(alvo); // e ele é removido da lista de alvos disponiveis
    }


}
