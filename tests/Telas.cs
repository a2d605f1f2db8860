/*
 * Covers health and its bar, the end-of-match screens, the menu, the audio manager and the bar
 * panels. Screens are found by name in Cenas.telas, and Digitar is given screen button names as
 * well as key names.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Vida e barra, fim de partida, menu, áudio, painéis.
public class Telas : NaCena
{
    /// <summary>
    /// A screen counts only when it is active in the hierarchy, so one under a hidden parent does
    /// not count as shown.
    /// </summary>
    static bool Tela(string nome) => Cenas.telas.Exists(t => t.name == nome && t.activeInHierarchy);

    [Fact]
    public void VidaAtualizaBarraECorPrendeNoZeroEMorreUmaVez()
    {
        Vida vida = Inimigo(1).GetComponent<Vida>();
        int mortes = 0;
        vida.OnMorre += () => mortes++;
        vida.CausarDano(20);
        Assert.Equal(30, Barra("Inimigo 1"));
        // Taking 20 of 50 leaves a fraction of 0.6, so green is 0.6 and red is 1 − 0.6 = 0.4.
        Assert.Equal(0.4f, vida.barraDeVida.encher.color.r, 3);
        Assert.Equal(0.6f, vida.barraDeVida.encher.color.g, 3);

        vida.CausarDano(100);
        vida.CausarDano(10);
        // Damage past zero stops the bar at 0, and later damage does not raise OnMorre again.
        Assert.Equal((0f, 1), (Barra("Inimigo 1"), mortes));
    }

    [Fact]
    public void PlayerMortoParaEDerrotaLevaAoMenu()
    {
        player.vida.CausarDano(100);
        Cenas.Digitar("+w");
        // A dead player does not move: ten frames with w held leave it at the origin.
        Cenas.Rodar(10);
        Cenas.Digitar("-w");
        Assert.Equal(Vector3.zero, player.transform.position);
        Assert.True(Tela("TelaDerrota"));
        Cenas.Digitar("enter");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DezMortesMostramVitoriaEContinueLevaAosCreditos()
    {
        // Ten enemies taking 50 damage each make ten kills, enough for the victory screen after
        // one frame.
        for (int i = 1; i <= 10; i++) Inimigo(i).GetComponent<Vida>().CausarDano(50);
        Cenas.Rodar(1);
        Assert.True(Tela("TelaVitoria"));
        Assert.False(Tela("TelaDerrota"));
        Cenas.Digitar("enter");
        Assert.Equal("Creditos", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MenuMostraEEscondeControlesEComecaAHistoria()
    {
        SceneManager.LoadScene("Menu");
        Cenas.Digitar("Controles");
        Assert.True(Tela("Controles") && !Tela("Menu"));
        Cenas.Digitar("Voltar");
        Assert.True(Tela("Menu") && !Tela("Controles"));
        Cenas.Digitar("Comecar");
        Assert.True(Tela("Historia") && !Tela("Menu"));
    }

    [Fact]
    public void AudioManagerFicaEntreCenasETocaPeloNome()
    {
        AudioManager primeiro = AudioManager.instance;
        SceneManager.LoadScene("Jogo");
        Cenas.Rodar(1);
        // LoadScene destroys every root object not marked to keep, so finding the same instance
        // still active shows that it survives reloads.
        Assert.Same(primeiro, AudioManager.instance);
        Assert.True(primeiro.gameObject.activeInHierarchy);

        Som espada = primeiro.sons[0], tema = primeiro.sons[1];
        Assert.NotSame(espada.audioSource, tema.audioSource);
        Assert.Equal((tema.clip, 0.5f, 1f, true), (tema.audioSource.clip, tema.audioSource.volume, tema.audioSource.pitch, tema.audioSource.loop));
        primeiro.Play("Espada");
        // An unknown name plays nothing and does not throw.
        primeiro.Play("Nada");
        Assert.True(espada.audioSource.isPlaying);
        Assert.False(tema.audioSource.isPlaying);
    }

    [Fact]
    public void PainelOlhaParaOndeACameraOlha()
    {
        Transform painel = Inimigo(2).GetComponent<Vida>().barraDeVida.transform;
        Assert.True((painel.forward - Camera.main.transform.forward).magnitude < 1e-3f);
    }
}
