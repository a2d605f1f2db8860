/*
 * Gives each test class a fresh "Jogo" scene and shortcuts into it. Parallel runs are off because
 * SceneManager, InputSystem and the collider pairs keep static state that every test shares.
 */
using System.Linq;
using System.Reflection;
using Cinemachine;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Cada teste começa numa cena "Jogo" nova do exemplo, com um quadro já rodado.
public abstract class NaCena
{
    protected PlayerStateMachine player => Cenas.player;

    /// <summary>
    /// xUnit makes a new instance for every test, so each test starts from this reload.
    /// </summary>
    protected NaCena()
    {
        Cenas.Registrar();
        SceneManager.LoadScene("Jogo");
        Cenas.Rodar(1);
    }

    /// <summary>
    /// An enemy is reached through its bar: it is the parent of the slider named "Inimigo n".
    /// </summary>
    protected static Transform Inimigo(int n) => Cenas.barras.First(b => b.nome == "Inimigo " + n).slider.transform.parent;
    protected static float Barra(string nome) => Cenas.barras.First(b => b.nome == nome).slider.value;
    protected string Animacao => Cenas.Animacao(player.anim);

    protected CinemachineTargetGroup Grupo =>
        (CinemachineTargetGroup)typeof(Alvejador).GetField("cineTargetGroup", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(player.alvejando);
}
