/*
 * Runs free movement. Each frame it gives way to attacking; otherwise it moves the player in
 * camera-relative directions, damps the movement blend tree value toward 0 or 1 and turns the body
 * toward the direction of travel. Target input tries to lock on and switches to the targeting
 * state only when a target is found. That handler is subscribed only between Enter and Exit.
 */
using UnityEngine;

public class PlayerTesteState : PlayerBaseState
{
    public PlayerTesteState(PlayerStateMachine stateMachine) : base(stateMachine) { } //Puxa os dados por herança do script principal

    public override void Enter()
    {
        //Puxa a ação que vem do script de input e inscreve as funções no delegate
        stateMachine.leitorDeTeclas.AlvoEvent += OnAlvo;

        //Faz a animação de movimento sem depender dos músculos das outras animações
        stateMachine.anim.CrossFadeInFixedTime("Movimento", 0.1f);
    }

    public override void Tick(float deltaTime)
    {//Faz as mecanicas com update
        if (stateMachine.leitorDeTeclas.EstaAtacando) //Caso aperte atacar
        {
            //Troca para o estado atacando
            stateMachine.TrocarEstado(new PlayerAttackingState(stateMachine, 0));
            return;
        }

        //Calcula o vector e faz o movimento normalmente
        Vector3 movimento = CalcularMovimento();
        Move(movimento * stateMachine.velocidadeMovimento, deltaTime);

        // The idle branch returns before DirecaoDeMovimento, which keeps a zero movement vector
        // out of Quaternion.LookRotation.
        if (stateMachine.leitorDeTeclas.valorDeMovimento == Vector2.zero) //Caso o valor de movimento seja 0 usa a animação de IDLE
        {
            //Tratamento para não dar janky no blendtree
            stateMachine.anim.SetFloat("VelocidadeDeMovimento", 0, 0.1f, deltaTime);
            return;
        }

        //Tratamento para não dar janky no blendtree
        stateMachine.anim.SetFloat("VelocidadeDeMovimento", 1, 0.1f, deltaTime);
        DirecaoDeMovimento(movimento, deltaTime);
    }

    public override void Exit()
    {
        //Tira a inscrição da função do delegate
        stateMachine.leitorDeTeclas.AlvoEvent -= OnAlvo;
    }

    #region Funções relacionadas ao movimento
    private void DirecaoDeMovimento(Vector3 movimento, float deltaTime)
    {//Seta a rotação do player na direção do movimento de forma suave
        // The lerp fraction is deltaTime times valorRotacaoSuave, so at 60 fps with a value of 10
        // the body covers about 16% of the remaining angle each frame.
        stateMachine.transform.rotation = Quaternion.Lerp(stateMachine.transform.rotation, Quaternion.LookRotation(movimento), deltaTime * stateMachine.valorRotacaoSuave);
    }
    private Vector3 CalcularMovimento()
    {//Converte o input vectors em vetores 3D para movimentação corretamente
        Vector3 cameraForward = stateMachine.MainCameraTransform.forward;
        Vector3 cameraRight = stateMachine.MainCameraTransform.right;

        // Flattening before normalizing keeps speed steady when the camera tilts: a forward of (0,
        // -0.5, 0.87) becomes (0, 0, 0.87) and then (0, 0, 1).
        cameraForward.y = 0f; //Remove o Y deixando assim só movimento no ground plane XZ.
        cameraRight.y = 0f; //Remove o Y deixando assim só movimento no ground plane XZ.

        cameraForward.Normalize();//Normaliza o vector.
        cameraRight.Normalize();//Normaliza o vector.

        return cameraForward * stateMachine.leitorDeTeclas.valorDeMovimento.y + cameraRight * stateMachine.leitorDeTeclas.valorDeMovimento.x;
    }
    #endregion

    #region Funções relacionadas a alvejar
    private void OnAlvo()
    {
        if (!stateMachine.alvejando.SelecionarAlvo()) //Caso não exista alvo na distancia
        {
            return;
        }

        stateMachine.TrocarEstado(new PlayerTargetingState(stateMachine)); //Troca para o estado alvejar
    }
    #endregion
}
