/// <summary>
/// Um ataque do combo: animação, dano, knockback e a partir de que tempo normalizado o próximo pode vir.
/// </summary>
[System.Serializable]
public class Ataque
{
    public string nomeAnimacao;
    public int dano;
    public float knockback;
    public float tempoCombo;
}
