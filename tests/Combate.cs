/*
 * Drives the player's combat through Cenas. A held left button chains attacks, a held right button
 * blocks, and a killed enemy leaves targeting and adds to the count.
 */
using UnityEngine;
using Xunit;

// Combo e arma, bloqueio, morte de um inimigo.
public class Combate : NaCena
{
    [Fact]
    public void ComboAcertaEmpurraNuncaQuemEmpunhaEVolta()
    {
        Cenas.Digitar("tab");
        float z = Inimigo(1).position.z;
        // Enemy bars start at 50, so a first hit of 20 leaves 30. The player's own bar stays at
        // 100, and the enemy is pushed more than 1 along z.
        Cenas.Digitar("+leftButton");
        Cenas.Rodar(40);
        Assert.Equal("Ataque1", Animacao);
        Assert.Equal(30, Barra("Inimigo 1"));
        Assert.Equal(100, Barra("Player"));
        Assert.True(Inimigo(1).position.z > z + 1);
        Cenas.Rodar(10);
        Assert.Equal("Ataque2", Animacao);
        Cenas.Digitar("-leftButton");
        Cenas.Rodar(60);
        Assert.Equal("BlendTreeAlvejador", Animacao);
    }

    [Fact]
    public void BloqueioSeguraODanoEnquantoATeclaEstaApertada()
    {
        int escudo = 0;
        player.vida.OnDanoEscudo += () => escudo++;
        Cenas.Digitar("tab");
        Cenas.Digitar("+rightButton");
        Cenas.Rodar(1);
        Assert.Equal("Bloqueando", Animacao);
        // While blocking, 30 damage raises OnDanoEscudo once and costs nothing. After the button
        // is released, the same 30 takes the bar from 100 to 70.
        player.vida.CausarDano(30);
        Assert.Equal((1, 100f), (escudo, Barra("Player")));

        Cenas.Digitar("-rightButton");
        Cenas.Rodar(1);
        Assert.Equal("BlendTreeAlvejador", Animacao);
        player.vida.CausarDano(30);
        Assert.Equal(70, Barra("Player"));
    }

    [Fact]
    public void InimigoMortoViraRagdollDeixaDeSerAlvoEConta()
    {
        Cenas.Digitar("tab");
        // 50 is an enemy's whole bar, so one frame later it has died.
        Inimigo(1).GetComponent<Vida>().CausarDano(50);
        Cenas.Rodar(1);
        Assert.Equal(1, player.inimigosMortos);
        Assert.Empty(Grupo.m_Targets);
        Assert.Equal("Movimento", Animacao);
        Assert.False(Inimigo(1).GetComponent<CharacterController>().enabled);
        Assert.False(Inimigo(1).GetComponentInChildren<Rigidbody>().isKinematic);

        Cenas.Digitar("tab");
        Assert.Equal("Inimigo 2", player.alvejando.alvoAtual.name);
    }
}
