/*
 * Turns Player input actions into C# events and polled state. Jump, target, cancel and continue
 * raise an event once per press, while move, attack and block are stored in properties that other
 * scripts read whenever they need them. Start builds the Controls, registers this object as the
 * callback receiver and enables the map; OnDestroy disables it.
 */
using System;
using UnityEngine;

public class LeitorDeTeclas : MonoBehaviour, Controls.IPlayerActions
{
    public event Action JumpEvent;
    public event Action AlvoEvent;
    public event Action CancelEvent;
    public event Action AtaqueEvent;
    public event Action ContinueEvent;
    public bool EstaAtacando { get; private set; }
    public bool EstaBloqueando { get; private set; }

    private Controls controls;
    //store do valor atual do movimento
    public Vector2 valorDeMovimento { get; private set; }


    private void Start()
    {
        controls = new Controls();
        // Routes every action in the Player map to the matching On* method here.
        controls.Player.SetCallbacks(this);
        controls.Player.Enable();
    }

    private void OnDestroy()
    {
        controls.Player.Disable();
    }

    public void OnJump(UnityEngine.InputSystem.InputAction.CallbackContext context)
    {
        // Only the performed phase fires the event, so a single press raises it once instead of
        // also on started and canceled.
        if (!context.performed) { return; }

        JumpEvent?.Invoke();
    }

    public void OnMove(UnityEngine.InputSystem.InputAction.CallbackContext context)
    {
        // Read on every phase; the canceled phase yields zero, so movement stops when the input is
        // released.
        valorDeMovimento = context.ReadValue<Vector2>();
    }

    /// <summary>
    /// Look input is ignored; the empty body only satisfies the interface.
    /// </summary>
    public void OnLook(UnityEngine.InputSystem.InputAction.CallbackContext context) { }

    public void OnAlvo(UnityEngine.InputSystem.InputAction.CallbackContext context)
    {
        if (!context.performed) { return; }

        AlvoEvent?.Invoke();
    }

    public void OnCancel(UnityEngine.InputSystem.InputAction.CallbackContext context)
    {
        if (!context.performed) { return; }

        CancelEvent?.Invoke();
    }

    public void OnAtaque(UnityEngine.InputSystem.InputAction.CallbackContext context)
    {
        // nao precisa estar invocando o evento, apenas setar na boolean para o ataque

        if (context.performed)
        {
            EstaAtacando = true;
        }
        else if (context.canceled)
        {
            EstaAtacando = false;
        }
    }

    public void OnBlock(UnityEngine.InputSystem.InputAction.CallbackContext context)
    {
        // Same hold pattern as attack: true from performed until canceled.
        if (context.performed)
        {
            EstaBloqueando = true;
        }
        else if (context.canceled)
        {
            EstaBloqueando = false;
        }
    }


    public void OnContinue(UnityEngine.InputSystem.InputAction.CallbackContext context)
    {
        if (!context.performed) { return; }
        ContinueEvent?.Invoke();
    }
}
