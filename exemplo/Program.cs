// A partida: começa em "Jogo" (ou na cena do argumento) e lê linhas digitadas até o fim da entrada.
using System;
using UnityEngine.SceneManagement;

Cenas.Registrar();
SceneManager.LoadScene(args.Length > 0 ? args[0] : "Jogo");
Cenas.Rodar(1);
Console.WriteLine(Cenas.Estado());
string linha;
while ((linha = Console.ReadLine()) != null)
{
    if (linha.Trim() == "") continue;
    Cenas.Digitar(linha.Trim());
    Console.WriteLine(Cenas.Estado());
}
