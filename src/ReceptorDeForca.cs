using UnityEngine;

/// <summary>
/// Recebe empurrões (knockback) e move o objeto pelo CharacterController até a força sumir.
/// </summary>
public class ReceptorDeForca : MonoBehaviour
{
    [SerializeField] private CharacterController controller;
    [SerializeField] private float arrasto = 5f;
    private Vector3 forca;

    public void AdicionarForca(Vector3 forca)
    {
        this.forca += forca;
    }

    void Update()
    {
        controller.Move(forca * Time.deltaTime);
        forca = Vector3.Lerp(forca, Vector3.zero, arrasto * Time.deltaTime); //a força vai sumindo
    }
}
