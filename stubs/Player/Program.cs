// Stand-in for the Unity player: the game's start. One command a line on standard input.
using System;
using Player;
using UnityEngine;

Host.Inicia();
string linha;
while(!Engine.quit && (linha = Console.ReadLine()) != null){
	if(linha.Trim().Length > 0 && !Host.Comando(linha)){
		Console.WriteLine("comandos: click NOME | hold NOME SEGUNDOS | drag NOME ALVO | type TEXTO | key Escape | wait SEGUNDOS | show | quit");
	}
}
