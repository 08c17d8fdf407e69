using System;
using System.IO;
using Player;
using UnityEngine;
using Xunit;

/// <summary>
/// Starts the host on fresh prefs with a fixed seed and keeps what it prints.
/// </summary>
static class Partida {
	public static StringWriter saida;

	public static void Inicia(bool aceitaPolitica = true){
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed = 7;
		AudioListener.volume = 1f;
		Console.SetOut(saida = new StringWriter());
		Host.Inicia();
		if(aceitaPolitica){
			Comandos("click BotaoAceitar");
		}
	}

	public static void Comandos(params string[] linhas){
		foreach(string linha in linhas){
			Assert.True(Host.Comando(linha), linha);
		}
	}

	/// <summary>
	/// Registers a profile through the registration box, into the first free slot.
	/// </summary>
	public static void Cadastra(string nome, string avatar, string bandeira){
		Comandos("click BotaoNovo", "wait 2", "type " + nome, "click " + avatar, "wait 1.2", "click " + bandeira, "wait 1.2");
	}

	public static bool Ativo(string nome){
		return GameObject.Find(nome) != null;
	}
}
