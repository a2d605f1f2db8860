using UnityEngine;

public abstract class PlayerBaseState : Stado
{
    protected PlayerStateMachine stateMachine;

    public PlayerBaseState(PlayerStateMachine stateMachine)
    {
        this.stateMachine = stateMachine;
    }

    protected void Move(Vector3 movimento, float deltaTime)
    {
        stateMachine.controller.Move(movimento * deltaTime);
    }

    protected void OlharAlvo()
    {//Vira o corpo para o alvo atual, sem inclinar (ignora o y)
        if (stateMachine.alvejando.alvoAtual == null)
            return;

        Vector3 olhar = stateMachine.alvejando.alvoAtual.transform.position - stateMachine.transform.position;
        olhar.y = 0f;
        stateMachine.transform.rotation = Quaternion.LookRotation(olhar);
    }

    protected void VoltarAoMovimento()
    {//Volta para o estado alvejando se tiver alvo, senão para o movimento livre
        if (stateMachine.alvejando.alvoAtual != null)
            stateMachine.TrocarEstado(new PlayerTargetingState(stateMachine));
        else
            stateMachine.TrocarEstado(new PlayerTesteState(stateMachine));
    }
}
