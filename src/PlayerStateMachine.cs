/*
 * A máquina de estados do player: guarda as referências que os estados usam, começa no movimento
 * livre e, quando a Vida morre, liga o ragdoll e para os estados.
 */
using UnityEngine;

public class PlayerStateMachine : StateMachine
{
    public LeitorDeTeclas leitorDeTeclas;
    public Animator anim;
    public CharacterController controller;
    public Alvejador alvejando;
    public DanoDaArma danoDaArma;
    public Vida vida;
    public Ragdoll ragdoll;
    public Ataque[] ataques;

    public float velocidadeMovimento = 6f;
    public float valorRotacaoSuave = 10f;
    public int inimigosMortos; //somado por cada Inimigo que morre

    public Transform MainCameraTransform { get; private set; }
    public bool estaMorto => vida.estaMorto;

    void Start()
    {
        MainCameraTransform = Camera.main.transform;
        TrocarEstado(new PlayerTesteState(this));
    }

    void OnEnable()
    {
        vida.OnMorre += Morrer;
    }

    void OnDisable()
    {
        vida.OnMorre -= Morrer;
    }

    void Morrer()
    {
        ragdoll.AlterarRagdoll(true);
        TrocarEstado(null);
    }
}
