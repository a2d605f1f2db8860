/*
 * Roda o ataque de índice dado da lista de ataques. Segurar o ataque depois do tempo de combo passa
 * para o próximo; no fim da animação volta para o movimento (alvejando, se tiver alvo).
 */
using UnityEngine;

public class PlayerAttackingState : PlayerBaseState
{
    private int indice;
    private Ataque ataque;

    public PlayerAttackingState(PlayerStateMachine stateMachine, int indice) : base(stateMachine)
    {
        this.indice = indice;
        ataque = stateMachine.ataques[indice];
    }

    public override void Enter()
    {
        stateMachine.danoDaArma.SetarAtaque(ataque.dano, ataque.knockback);
        stateMachine.anim.CrossFadeInFixedTime(ataque.nomeAnimacao, 0.1f);
    }

    public override void Tick(float deltaTime)
    {
        OlharAlvo();
        float tempo = NormalizarTempo(stateMachine.anim);

        if (tempo >= 1f) //Acabou a animação
        {
            VoltarAoMovimento();
            return;
        }

        if (stateMachine.leitorDeTeclas.EstaAtacando && tempo >= ataque.tempoCombo && indice + 1 < stateMachine.ataques.Length)
            stateMachine.TrocarEstado(new PlayerAttackingState(stateMachine, indice + 1)); //Próximo ataque do combo
    }

    public override void Exit() { }
}
