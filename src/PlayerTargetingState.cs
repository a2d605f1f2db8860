/*
 * Runs the player while locked onto a target. Each frame it first gives way to attacking, then to
 * blocking, then drops back to free movement once the target is gone. Otherwise it strafes
 * relative to the player's own facing, drives the strafe blend tree and turns toward the target.
 * Cancel input clears the target and returns to free movement. The cancel handler is added in
 * Enter and removed in Exit, and since TrocarEstado calls Exit before the next state's Enter, only
 * the active state reacts to cancel.
 */
using UnityEngine;

public class PlayerTargetingState : PlayerBaseState
{
    public PlayerTargetingState(PlayerStateMachine stateMachine) : base(stateMachine) { } //Puxa os dados por herança do script principal

    public override void Enter()
    {
        //Puxa a ação que vem do script de input e inscreve as funções no delegate
        stateMachine.leitorDeTeclas.CancelEvent += OnCancel; 

        //Faz a animação de alvejar sem depender dos músculos das outras animações
        stateMachine.anim.CrossFadeInFixedTime("BlendTreeAlvejador", 0.1f);
    }

    public override void Tick(float deltaTime)
    {//Faz as mecanicas com update
        // Attack is checked before block and before the target check, so pressing attack and block
        // together picks attacking.
        if (stateMachine.leitorDeTeclas.EstaAtacando) //Caso aperte atacar
        {
            //Troca para o estado atacando
            stateMachine.TrocarEstado(new PlayerAttackingState(stateMachine, 0));
            return;
        }

        if (stateMachine.leitorDeTeclas.EstaBloqueando) //Caso aperte a tecla de bloqueio
        {
            stateMachine.TrocarEstado(new PlayerBloqueandoState(stateMachine));
            return;
        }

        #region Mecanicas de alvo
        // alvoAtual can become null while locked, and then the state falls back to free movement
        // instead of steering toward nothing.
        if (stateMachine.alvejando.alvoAtual == null) //Caso o alvo seja nulo
        {
            //Troca de estado
            stateMachine.TrocarEstado(new PlayerTesteState(stateMachine));
            return;
        }
        #endregion

        //Calcula o vector e faz o movimento normalmente
        Vector3 movimento = CalcularMovimento();
        Move(movimento * stateMachine.velocidadeMovimento, deltaTime);
        AtualizarAnimator(deltaTime); //Faz os tratos das animações
        OlharAlvo(); //Faz o olhar o alvo o tempo todo
    }

    public override void Exit()
    {//Tira a inscrição da função do delegate
        stateMachine.leitorDeTeclas.CancelEvent -= OnCancel;
    }
    void OnCancel()
    {
        stateMachine.alvejando.Cancel();    //Desaloca o target
        stateMachine.TrocarEstado(new PlayerTesteState(stateMachine));  //Troca de estado
    }

    #region Funções da movimentação

    /// <summary>
    /// Movement uses the player's own right and forward axes, not the camera's, so with the body
    /// turned to the target, x input circles sideways around it and y moves toward or away from it.
    /// </summary>
    private Vector3 CalcularMovimento()
    {//Faz o calculo do vector de movimentação
        Vector3 movimento = new Vector3();
        movimento += stateMachine.transform.right * stateMachine.leitorDeTeclas.valorDeMovimento.x;
        movimento += stateMachine.transform.forward * stateMachine.leitorDeTeclas.valorDeMovimento.y;
        return movimento;
    }
    #endregion

    #region Tratados das animações do movimento
    /// <summary>
    /// Each axis is snapped to -1 or 1 whenever its input is nonzero, so an x value of 0.3 still
    /// sets VelocidadeAlertaRight to 1 at once; only the return to 0 is damped over 0.1 seconds.
    /// </summary>
    private void AtualizarAnimator(float deltaTime)
    {
        //Seta os valores da velocidade do blendtree usando o valor do vector 2
        if (stateMachine.leitorDeTeclas.valorDeMovimento.y == 0) //Caso não tenha tecla apertada seta para 0 (Idle)
        {
            stateMachine.anim.SetFloat("VelocidadeAlertaForward", 0, 0.1f, deltaTime);
        }
        else
        {
            //Converte para -1 e 1 para usar o blendtree corretamente -> (Value < 0) ? -1 : 1
            float valorConvertido = stateMachine.leitorDeTeclas.valorDeMovimento.y > 0 ? 1f : -1f;
            stateMachine.anim.SetFloat("VelocidadeAlertaForward", valorConvertido);
        }

        if (stateMachine.leitorDeTeclas.valorDeMovimento.x == 0) //Caso não tenha tecla apertada seta para 0 (Idle)
        {
            stateMachine.anim.SetFloat("VelocidadeAlertaRight", 0, 0.1f, deltaTime);
        }
        else
        {//Converte para -1 e 1 para usar o blendtree corretamente -> (Value < 0) ? -1 : 1
            float valorConvertido = stateMachine.leitorDeTeclas.valorDeMovimento.x > 0 ? 1f : -1f;
            stateMachine.anim.SetFloat("VelocidadeAlertaRight", valorConvertido);
        }
    }
    #endregion
}
