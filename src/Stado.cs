/*
 * Defines the Enter, Tick and Exit contract every state implements, and a helper that reports how
 * far layer 0 has progressed through an animation tagged Ataque.
 */
using UnityEngine;

public abstract class Stado
{
    public abstract void Enter();
    public abstract void Tick(float deltaTime);
    public abstract void Exit();

    /// <summary>
    /// While blending into an Ataque state it reads the incoming state's time, otherwise the
    /// current one's. normalizedTime runs from 0 to 1 over one play and keeps rising past 1, and
    /// anything not tagged Ataque yields 0.
    /// </summary>
    protected float NormalizarTempo(Animator anim) //encurca o tempo do controle da animação em relação ao ataque do inimigo
    {
        AnimatorStateInfo state = anim.GetCurrentAnimatorStateInfo(0);      //Puxa a animação atual do layer 0
        AnimatorStateInfo nextState = anim.GetNextAnimatorStateInfo(0);     //Puxa a próxima animação do layer 0

        if (anim.IsInTransition(0) && nextState.IsTag("Ataque"))    //Caso esteja em transição e a próxima animação seja igual a ataque
        {
            return nextState.normalizedTime;                        //Devolve o tempo atual como o tempo da proxima animação
        }
        else if (!anim.IsInTransition(0) && state.IsTag("Ataque"))  //Caso contrario, caso esteja em uma animação e ela seja igual ao Ataque
        {
            return state.normalizedTime;                            //Devolve o tempo atual
        }
        return 0;                                                   //Se não derruba o tempo na cara
    }
}
