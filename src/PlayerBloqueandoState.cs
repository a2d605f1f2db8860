/*
 * Bloqueio: a Vida fica invulnerável enquanto a tecla estiver segurada; soltar volta para o movimento.
 */
using UnityEngine;

public class PlayerBloqueandoState : PlayerBaseState
{
    public PlayerBloqueandoState(PlayerStateMachine stateMachine) : base(stateMachine) { }

    public override void Enter()
    {
        stateMachine.vida.SetarInvulnerabilidade(true);
        stateMachine.anim.CrossFadeInFixedTime("Bloqueando", 0.1f);
    }

    public override void Tick(float deltaTime)
    {
        OlharAlvo();
        if (!stateMachine.leitorDeTeclas.EstaBloqueando)
            VoltarAoMovimento();
    }

    public override void Exit()
    {
        stateMachine.vida.SetarInvulnerabilidade(false);
    }
}
