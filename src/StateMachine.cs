/*
 * Holds the single active state, ticks it once per frame with Time.deltaTime, and swaps states by
 * exiting the old one before entering the new; a null state is skipped in both places.
 */
using UnityEngine;

public abstract class StateMachine : MonoBehaviour
{
    Stado estadoAtual;  //Declara classe
    void Update()
    {
        estadoAtual?.Tick(Time.deltaTime);  //Com o estadoAtual, puxa o update e roda o Tick da classe referente a ele, o ? verifica
        //se o estadoAtual é nulo, caso seja o script pula essa parte
    }
    public void TrocarEstado(Stado novoEstado)
    {
        estadoAtual?.Exit();    //Sai do estado anterior
        estadoAtual = novoEstado;   //atualiza o estado atual, igualando ele ao novo estado
        estadoAtual?.Enter();   //Entra no estado atual
    }
}
