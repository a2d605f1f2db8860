using System;
using UnityEngine;

public class Alvo : MonoBehaviour
{
    public event Action<Alvo> OnDestruido; 

    /// <summary>
    /// Fires on any destruction, including scene unload, so listeners must cope with late calls.
    /// </summary>
    void OnDestroy()
    {
        OnDestruido?.Invoke(this); //quando destruir, ele dispara o evento OnDestruido avisando qq coisa
    }
}
