// Faz a parte do Unity: monta as cenas em código, roda quadros e transforma linhas digitadas em input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cinemachine;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Cenas
{
    public static PlayerStateMachine player;
    public static readonly List<GameObject> telas = new();
    public static readonly List<(string nome, Slider slider)> barras = new();
    public static readonly Dictionary<string, (GameObject painel, Action clique)> botoes = new();
    static readonly List<GameObject> raizes = new();

    public static void Registrar()
    {
        SceneManager.Register("Jogo", () => Montar(Jogo));
        SceneManager.Register("Menu", () => Montar(Menu));
        SceneManager.Register("Creditos", () => Montar(() => { }));
    }

    // A cena é montada inativa, com os campos preenchidos, e só então ativada (Awake, OnEnable).
    static void Montar(Action cena)
    {
        player = null;
        telas.Clear();
        barras.Clear();
        botoes.Clear();
        cena();
        foreach (GameObject raiz in raizes) raiz.SetActive(true);
        raizes.Clear();
    }

    static GameObject Novo(string nome, Transform pai = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(nome);
        if (pai == null) { go.SetActive(false); raizes.Add(go); }
        go.transform.parent = pai;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    // O papel da serialização: preenche um campo [SerializeField] privado.
    static T Campo<T>(T componente, string campo, object valor)
    {
        typeof(T).GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(componente, valor);
        return componente;
    }

    static BarraDeVida Barra(string nome, Transform pai, float y)
    {
        GameObject go = Novo("Barra " + nome, pai, 0, y, 0);
        BarraDeVida barra = go.AddComponent<BarraDeVida>();
        barra.slider = go.AddComponent<Slider>();
        barra.encher = go.AddComponent<Image>();
        barra.gradient = new Gradient { colorKeys = new[] { new GradientColorKey(Color.red, 0), new GradientColorKey(Color.green, 1) } };
        barras.Add((nome, barra.slider));
        return barra;
    }

    static void Gatilho(GameObject go, float raio)
    {
        SphereCollider esfera = go.AddComponent<SphereCollider>();
        esfera.isTrigger = true;
        esfera.radius = raio;
    }

    // Ossos do ragdoll: filho com tag Ragdoll, collider e rigidbody; o Ragdoll liga e desliga.
    static Ragdoll ComRagdoll(GameObject go, Animator anim, CharacterController controller)
    {
        GameObject osso = Novo("Osso", go.transform, 0, 1, 0);
        osso.tag = "Ragdoll";
        osso.AddComponent<SphereCollider>().radius = 0.3f;
        osso.AddComponent<Rigidbody>();
        return Campo(Campo(go.AddComponent<Ragdoll>(), "anim", anim), "controller", controller);
    }

    static void Jogo()
    {
        GameObject camera = Novo("Main Camera", null, 0, 3, -6);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.transform.LookAt(new Vector3(0, 0, 4));

        GameObject p = Novo("Player");
        player = p.AddComponent<PlayerStateMachine>();
        player.leitorDeTeclas = p.AddComponent<LeitorDeTeclas>();
        player.controller = p.AddComponent<CharacterController>();
        player.anim = p.AddComponent<Animator>();
        player.anim.AddState("Movimento");
        player.anim.AddState("BlendTreeAlvejador");
        player.anim.AddState("Bloqueando");
        player.ataques = new Ataque[3];
        for (int i = 0; i < 3; i++)
        {
            player.ataques[i] = new Ataque { nomeAnimacao = "Ataque" + (i + 1), dano = 10 * (i + 2), knockback = 8, tempoCombo = 0.7f };
            player.anim.AddState("Ataque" + (i + 1), 1f, "Ataque", (0.3f, "AtivarArma"), (0.6f, "DesativarArma"));
        }
        player.vida = p.AddComponent<Vida>();
        player.vida.barraDeVida = Barra("Player", Novo("HUD").transform, 0);
        Campo(p.AddComponent<ReceptorDeForca>(), "controller", player.controller);
        player.ragdoll = ComRagdoll(p, player.anim, player.controller);

        GameObject arma = Novo("LogicaDaArma", p.transform, 0, 0, 1.2f);
        arma.SetActive(false);
        Gatilho(arma, 1);
        player.danoDaArma = Campo(arma.AddComponent<DanoDaArma>(), "meuCollider", player.controller);
        Campo(p.AddComponent<ManipuladorDaArma>(), "logicaDaArma", arma);

        GameObject alvejador = Novo("Alvejador", p.transform);
        Gatilho(alvejador, 10);
        player.alvejando = Campo(alvejador.AddComponent<Alvejador>(), "cineTargetGroup", Novo("TargetGroup").AddComponent<CinemachineTargetGroup>());

        // Dez inimigos: o 1 perto e no centro da tela, o 2 visível de lado, o 3 atrás da câmera.
        float[,] posicoes = { { 0.5f, 2.5f }, { -6, 5 }, { 0, -8 }, { 4, 14 }, { -4, 16 }, { 4, 18 }, { -4, 20 }, { 4, 22 }, { -4, 24 }, { 0, 26 } };
        for (int i = 0; i < 10; i++)
        {
            GameObject e = Novo("Inimigo " + (i + 1), null, posicoes[i, 0], 0, posicoes[i, 1]);
            CharacterController cc = e.AddComponent<CharacterController>();
            Animator anim = e.AddComponent<Animator>();
            Novo("Corpo", e.transform, 0, 1, 0).AddComponent<Renderer>();
            Vida vida = Campo(e.AddComponent<Vida>(), "vidaMaxima", 50);
            vida.barraDeVida = Barra(e.name, e.transform, 2.2f);
            vida.barraDeVida.gameObject.AddComponent<PainelSeguirPlayer>().camera = camera.transform;
            Campo(e.AddComponent<ReceptorDeForca>(), "controller", cc);
            Inimigo inimigo = e.AddComponent<Inimigo>();
            Campo(Campo(Campo(inimigo, "vida", vida), "ragdoll", ComRagdoll(e, anim, cc)), "alvo", e.AddComponent<Alvo>());
            inimigo.player = player;
        }

        GameObject hud = Novo("Telas");
        VitoriaEDerrota fim = hud.AddComponent<VitoriaEDerrota>();
        fim.player = player;
        fim.telaDerrota = Novo("TelaDerrota", hud.transform);
        fim.telaVitoria = Novo("TelaVitoria", hud.transform);
        fim.telaDerrota.SetActive(false);
        fim.telaVitoria.SetActive(false);
        telas.AddRange(new[] { fim.telaDerrota, fim.telaVitoria });

        // Clipes em branco no lugar dos arquivos de som.
        Novo("AudioManager").AddComponent<AudioManager>().sons = new[]
        {
            new Som { name = "Espada", clip = new AudioClip { name = "espada" }, volume = 1, tom = 1 },
            new Som { name = "Tema", clip = new AudioClip { name = "tema" }, volume = 0.5f, tom = 1, loop = true },
        };
    }

    static void Menu()
    {
        GameObject canvas = Novo("Canvas");
        MostarControles m = canvas.AddComponent<MostarControles>();
        m.menu = Novo("Menu", canvas.transform);
        m.controles = Novo("Controles", canvas.transform);
        m.historia = Novo("Historia", canvas.transform);
        m.controles.SetActive(false);
        m.historia.SetActive(false);
        telas.AddRange(new[] { m.menu, m.controles, m.historia });
        botoes["Controles"] = (m.menu, m.MostrarControles);
        botoes["Comecar"] = (m.menu, m.Comecar);
        botoes["Voltar"] = (m.controles, m.EsconderControles);
    }

    public static void Rodar(int quadros)
    {
        for (int i = 0; i < quadros; i++) Host.Frame(1f / 60);
    }

    static string Caminho(string tecla) => (tecla.EndsWith("Button") ? "<Mouse>/" : "<Keyboard>/") + tecla;

    // Uma linha: número roda quadros, botão clica, +tecla segura, -tecla solta, tecla toca (um quadro).
    public static void Digitar(string linha)
    {
        if (int.TryParse(linha, out int quadros)) Rodar(quadros);
        else if (botoes.TryGetValue(linha, out var botao)) { if (botao.painel.activeInHierarchy) botao.clique(); }
        else if (linha.StartsWith("+")) InputSystem.Press(Caminho(linha.Substring(1)));
        else if (linha.StartsWith("-")) InputSystem.Release(Caminho(linha.Substring(1)));
        else
        {
            InputSystem.Press(Caminho(linha));
            Rodar(1);
            InputSystem.Release(Caminho(linha));
        }
    }

    public static string Animacao(Animator anim) => anim.IsInTransition(0) ? anim.GetNextAnimatorStateInfo(0).name : anim.GetCurrentAnimatorStateInfo(0).name;

    // O que o jogador vê depois de cada linha.
    public static string Estado()
    {
        string texto = "[" + SceneManager.GetActiveScene().name + "]";
        if (player != null)
            texto += $" player {player.transform.position} olhando {player.transform.forward} anim {Animacao(player.anim)}"
                + $" alvo {player.alvejando.alvoAtual?.name ?? "nenhum"} {player.alvejando.alvoAtual?.transform.position} mortos {player.inimigosMortos}\n  vida: "
                + string.Join(", ", barras.Select(b => b.nome + " " + b.slider.value));
        texto += "\n  telas: " + string.Join(", ", telas.Where(t => t.activeInHierarchy).Select(t => t.name));
        if (botoes.Count > 0) texto += " | botões: " + string.Join(", ", botoes.Where(b => b.Value.painel.activeInHierarchy).Select(b => b.Key));
        return texto;
    }
}
