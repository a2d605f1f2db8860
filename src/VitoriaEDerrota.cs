/*
 * Shows the defeat screen once the player is dead, or else the victory screen once at least 10
 * enemies are dead, and then lets continue input load the Menu or Creditos scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VitoriaEDerrota : MonoBehaviour
{
    public PlayerStateMachine player;

    public GameObject telaDerrota;
    public GameObject telaVitoria;
    
    void Start()
    {
        
    }
    void Update()
    {

        if (player.estaMorto == true)
        {
            telaDerrota.SetActive(true);
            
            // Removing before adding keeps this every-frame check from stacking the same handler,
            // so one press loads the scene once.
            player.leitorDeTeclas.ContinueEvent -= Derrota;
            player.leitorDeTeclas.ContinueEvent += Derrota;
        }
        else if (player.inimigosMortos >= 10)
        {
            telaVitoria.SetActive(true);

            player.leitorDeTeclas.ContinueEvent -= Vitoria;
            player.leitorDeTeclas.ContinueEvent += Vitoria;
        }  
    }
    public void Vitoria()
    {
        SceneManager.LoadScene("Creditos");
    }
    public void Derrota()
    {
        SceneManager.LoadScene("Menu");
    }
}
