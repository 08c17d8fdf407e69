using System;
using System.IO;
using System.Linq;
using Assets.Scripts;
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

	/// <summary>
	/// Writes profile 1 with these per-world values, dated so many days ago, and picks it.
	/// </summary>
	public static void Perfil(string pontos, string estados, string dificuldades, params int[] diasAtras){
		string datas = string.Concat(diasAtras.Select(d => DateTime.Today.AddDays(-d).ToString("yyyyMMdd")));
		Jogador.CriarJogador(1, "Ana", "Avatar4", 0, 0, 0, pontos, estados, dificuldades, new string('_', 26), new string('_', 26), datas, "pt");
		Host.Inicia();
		Comandos("click Slot1");
	}

	/// <summary>
	/// Waits for a falling letter that escolha takes, given its name and the panel's letter, and
	/// drags it onto alvo.
	/// </summary>
	public static Letra Pega(Func<string, string, bool> escolha, string alvo = "BaseCollider"){
		for(int i = 0; i < 400; i++){
			Letra letra = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Letra>()).FirstOrDefault(l => l != null && l.nome != null && escolha(l.nome, SessaoJogo.LETRA_PAINEL));
			if(letra != null){
				Comandos("drag letra:" + letra.nome + " " + alvo, "wait 0.5");
				return letra;
			}
			Comandos("wait 0.2");
		}
		Assert.Fail("no letter to take");
		return null;
	}

	public static T Script<T>(string nome) where T : class {
		return GameObject.Find(nome).GetComponent<T>();
	}

	public static bool Ativo(string nome){
		return GameObject.Find(nome) != null;
	}
}
