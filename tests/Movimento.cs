/*
 * Checks how keys become player input and motion. The vector composite adds w and d, free movement
 * follows the camera's heading, and tab targets the visible enemy nearest the centre of the view.
 * While targeting, the player strafes facing the target, and either escape or an enemy moving out
 * of range releases it.
 */
using UnityEngine;
using Xunit;

// Input, movimento livre, alvejar e movimento alvejando.
public class Movimento : NaCena
{
    [Fact]
    public void TeclasViramEventosEstadosEVetorDeMovimento()
    {
        int alvos = 0;
        player.leitorDeTeclas.AlvoEvent += () => alvos++;
        Cenas.Digitar("+w");
        Cenas.Digitar("+d");
        // Keys are added, not normalized: right minus left is 1 and up minus down is 1.
        Assert.Equal(new Vector2(1, 1), player.leitorDeTeclas.valorDeMovimento);
        Cenas.Digitar("-w");
        Cenas.Digitar("-d");
        Assert.Equal(Vector2.zero, player.leitorDeTeclas.valorDeMovimento);

        Cenas.Digitar("+leftButton");
        Assert.True(player.leitorDeTeclas.EstaAtacando);
        Cenas.Digitar("-leftButton");
        Assert.False(player.leitorDeTeclas.EstaAtacando);
        Cenas.Digitar("tab");
        // A single tab raises AlvoEvent once.
        Assert.Equal(1, alvos);
    }

    [Fact]
    public void AndaParaOndeACameraOlhaEViraParaLa()
    {
        Camera.main.transform.LookAt(new Vector3(10, 0, -6)); //câmera virada para +x
        Cenas.Digitar("+w");
        Cenas.Rodar(60);
        Assert.True(player.anim.GetFloat("VelocidadeDeMovimento") > 0.9f);
        Cenas.Digitar("-w");

        // After 60 frames with w held, the player is near x=6 with z unchanged at 0, so forward
        // follows the camera's direction rather than world z.
        Assert.InRange(player.transform.position.x, 5.5f, 6.5f);
        Assert.Equal(0, player.transform.position.z, 3);
        Assert.True(player.transform.forward.x > 0.95f);
        Cenas.Rodar(60);
        Assert.True(player.anim.GetFloat("VelocidadeDeMovimento") < 0.1f);
    }

    [Fact]
    public void AlvejaOVisivelMaisPertoDoCentro()
    {
        // O 3 fica atrás da câmera, no eixo dela: sem checar a visibilidade ele seria o do centro.
        Inimigo(3).position = Camera.main.transform.position - Camera.main.transform.forward * 2;
        Cenas.Digitar("tab");

        Assert.Equal("Inimigo 1", player.alvejando.alvoAtual.name);
        // Only the chosen enemy joins the Cinemachine group.
        Assert.Equal(Inimigo(1), Assert.Single(Grupo.m_Targets).target);
        Assert.Equal("BlendTreeAlvejador", Animacao);
    }

    [Fact]
    public void SemAlvoVisivelContinuaLivre()
    {
        // With the camera aimed so that no enemy falls inside the viewport, tab finds no target.
        Camera.main.transform.LookAt(new Vector3(10, 3, -6));
        Cenas.Digitar("tab");

        Assert.Null(player.alvejando.alvoAtual);
        Assert.Equal("Movimento", Animacao);
    }

    [Fact]
    public void AlvejandoAndaDeLadoOlhandoOAlvoECancela()
    {
        Cenas.Digitar("tab");
        Vector3 inicio = player.transform.position;
        Cenas.Digitar("+d");
        Cenas.Rodar(30);
        // Strafing reads the raw input: d alone gives right 1 and forward 0.
        Assert.Equal(1f, player.anim.GetFloat("VelocidadeAlertaRight"));
        Assert.Equal(0f, player.anim.GetFloat("VelocidadeAlertaForward"));
        Cenas.Digitar("-d");

        Vector3 paraOAlvo = Inimigo(1).position - player.transform.position;
        Assert.True((player.transform.position - inicio).magnitude > 2);
        // Facing stays on the target while the player moves sideways, to three decimals.
        Assert.Equal(paraOAlvo.normalized.x, player.transform.forward.x, 3);
        Assert.Equal(paraOAlvo.normalized.z, player.transform.forward.z, 3);

        Cenas.Digitar("escape");
        Assert.Null(player.alvejando.alvoAtual);
        Assert.Empty(Grupo.m_Targets);
        Assert.Equal("Movimento", Animacao);
    }

    [Fact]
    public void AlvoQueSaiDoAlcanceSoltaOPlayer()
    {
        Cenas.Digitar("tab");
        Inimigo(1).position = new Vector3(0, 0, 30);
        // The range check happens as frames run, so two frames pass before the release is
        // asserted.
        Cenas.Rodar(2);

        Assert.Null(player.alvejando.alvoAtual);
        Assert.Empty(Grupo.m_Targets);
        Assert.Equal("Movimento", Animacao);
    }
}
