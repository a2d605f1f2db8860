/*
 * Faz o papel da classe que o Input System gera a partir do asset de ações do projeto: o mapa Player
 * com suas ações e teclas, e cada started/performed/canceled entregue ao método On… da ação.
 */
using System;
using UnityEngine.InputSystem;

public class Controls
{
    public PlayerActions Player { get; } = new PlayerActions();

    public interface IPlayerActions
    {
        void OnJump(InputAction.CallbackContext context);
        void OnMove(InputAction.CallbackContext context);
        void OnLook(InputAction.CallbackContext context);
        void OnAlvo(InputAction.CallbackContext context);
        void OnCancel(InputAction.CallbackContext context);
        void OnAtaque(InputAction.CallbackContext context);
        void OnBlock(InputAction.CallbackContext context);
        void OnContinue(InputAction.CallbackContext context);
    }

    public class PlayerActions
    {
        public InputAction Jump = new InputAction("Jump", "<Keyboard>/space");
        public InputAction Move = new InputAction("Move");
        public InputAction Look = new InputAction("Look", "<Mouse>/delta");
        public InputAction Alvo = new InputAction("Alvo", "<Keyboard>/tab");
        public InputAction Cancel = new InputAction("Cancel", "<Keyboard>/escape");
        public InputAction Ataque = new InputAction("Ataque", "<Mouse>/leftButton");
        public InputAction Block = new InputAction("Block", "<Mouse>/rightButton");
        public InputAction Continue = new InputAction("Continue", "<Keyboard>/enter");

        public PlayerActions()
        {
            Move.AddCompositeBinding("2DVector").With("up", "<Keyboard>/w").With("down", "<Keyboard>/s")
                .With("left", "<Keyboard>/a").With("right", "<Keyboard>/d");
        }

        InputAction[] Todas => new[] { Jump, Move, Look, Alvo, Cancel, Ataque, Block, Continue };

        public void Enable() { foreach (InputAction acao in Todas) acao.Enable(); }
        public void Disable() { foreach (InputAction acao in Todas) acao.Disable(); }

        public void SetCallbacks(IPlayerActions instance)
        {
            Ligar(Jump, instance.OnJump);
            Ligar(Move, instance.OnMove);
            Ligar(Look, instance.OnLook);
            Ligar(Alvo, instance.OnAlvo);
            Ligar(Cancel, instance.OnCancel);
            Ligar(Ataque, instance.OnAtaque);
            Ligar(Block, instance.OnBlock);
            Ligar(Continue, instance.OnContinue);
        }

        static void Ligar(InputAction acao, Action<InputAction.CallbackContext> metodo)
        {
            acao.started += metodo;
            acao.performed += metodo;
            acao.canceled += metodo;
        }
    }
}
