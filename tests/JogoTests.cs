/*
 * Plays one world through the text commands. Each test picks a profile with Partida.Perfil, enters
 * a planet, and catches falling letters with Partida.Pega, which drags the first matching letter
 * onto the base or another target. The checks cover the scenery on entry, platform lanes and
 * speeds, hits and misses against the lives counter, winning, game over, pause and sound, the help
 * timer, and how letter case counts at higher difficulty. State is read from SessaoJogo, Sessao,
 * the saved players and the active objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts;
using UnityEngine;
using Xunit;

public class JogoTests {
	static int Vidas(){
		return Partida.Script<LifeController>("JogoController").getQtdLife();
	}

	/// <summary>
	/// Spawned platforms are copies of suporte and so carry the (Clone) suffix.
	/// </summary>
	static GameObject[] Plataformas(){
		return Engine.objects.Where(o => o.name == "suporte(Clone)").ToArray();
	}

	/// <summary>
	/// A platform's lane, from its height: lane 0 at y 40, each next one 12 lower.
	/// </summary>
	static int Linha(GameObject plataforma){
		// Rounding absorbs small drift: y 28 gives (40 - 28) / 12 = 1, and y 17 gives 23 / 12 ≈
		// 1.92, which rounds to 2.
		return (int)Math.Round((40 - plataforma.transform.position.y) / 12);
	}

	[Fact]
	public void EntrarNoMundoMostraCenarioLetraEVidasEDataDeHoje(){
		Partida.Inicia();
		Partida.Perfil("00000", "00000", "00000", 5, 5, 5, 5, 5);
		Partida.Comandos("click PlanetaDeserto", "wait 1");
		Assert.Equal(1, SessaoJogo.idPlanetaSessao);
		Assert.Equal(DateTime.Today, Sessao.datas[1].Date);
		Assert.True(Partida.Ativo("CenarioDeserto") && !Partida.Ativo("CenarioLava"));
		// Exactly one of the two desert backgrounds is shown.
		Assert.True(Partida.Ativo("FundoDeserto1") ^ Partida.Ativo("FundoDeserto2"));
		Assert.False(Partida.Ativo("FundoLava1") || Partida.Ativo("FundoLava2"));
		string letra = Partida.Script<TextMesh>("PainelLetra").text;
		Assert.Contains(letra, SessaoJogo.GetLetras(1));
		// The panel letter is also spoken as the clip pt_ plus the letter, which the stub's
		// PlayOneShot prints.
		Assert.Contains("som: pt_" + letra, Partida.saida.ToString());
		Assert.Equal("Avatar4", Partida.Script<SpriteRenderer>("FotoAvatar").sprite.name);
	}

	[Fact]
	public void PlataformasNascemAndamPelaLinhaESaemDepoisDeX40(){
		Partida.Inicia();
		Partida.Perfil("00000", "00000", "00000", 0, 0, 0, 0, 0);
		Partida.Comandos("click PlanetaLava", "wait 3");
		GameObject primeira = Plataformas()[0];
		float x = primeira.transform.position.x;
		Partida.Comandos("wait 1");
		float[] velocidades = {0.053f, 0.07f, 0.093f};
		// One second moves the platform by its lane's speed times 50. In lane 2 that is 0.093 × 50
		// ≈ 4.65 units, checked to one decimal.
		Assert.Equal(x - velocidades[Linha(primeira)] * 50, primeira.transform.position.x, 1);
		List<GameObject> vistas = Plataformas().ToList();
		// Twenty seconds in 0.2 s steps, adding newly seen platforms in the order they appear.
		for(int i = 0; i < 100; i++){
			Partida.Comandos("wait 0.2");
			vistas.AddRange(Plataformas().Except(vistas));
		}
		// By now the first platform has been destroyed, which the stub's bool conversion reports
		// as false.
		Assert.False(primeira);
		Assert.InRange(Plataformas().Length, 5, 20);
		Assert.All(Plataformas(), p => Assert.True(p.transform.position.x >= 40));
		// A lane never comes twice running, and the outer lanes can follow each other.
		int[] linhas = vistas.Select(Linha).ToArray();
		int[] seguintes = Enumerable.Range(1, linhas.Length - 1).ToArray();
		Assert.All(seguintes, i => Assert.NotEqual(linhas[i - 1], linhas[i]));
		Assert.Contains(seguintes, i => linhas[i - 1] != 1 && linhas[i] != 1);
	}

	[Fact]
	public void AcertoPintaABarraErroTiraVidaESoltarForaDevolveALetra(){
		Partida.Inicia();
		Partida.Perfil("00000", "00000", "00000", 0, 0, 0, 0, 0);
		Partida.Comandos("click PlanetaLava", "wait 1");
		// Read before the catch, so the bar checked below belongs to this letter.
		string painel = SessaoJogo.LETRA_PAINEL;
		Partida.Pega((letra, alvo) => letra == alvo);
		Assert.True(Partida.Ativo("acertou(Clone)"));
		Assert.Equal(0.3f, Partida.Script<SpriteRenderer>("Painel_" + painel).color.a);
		Assert.Equal(3, Vidas());

		Partida.Pega((letra, alvo) => letra != alvo);
		Assert.True(Partida.Ativo("errou(Clone)"));
		Assert.Equal(2, Vidas());

		// Dropped on the panel instead of the base, the letter slides back to the x of its
		// fundoLetra, and no life is lost.
		Letra solta = Partida.Pega((letra, alvo) => true, "PainelLetra");
		Partida.Comandos("wait 1");
		Assert.True(solta);
		Assert.Equal(solta.fundoLetra.transform.position.x, solta.transform.position.x, 1);
		Assert.Equal(2, Vidas());
	}

	[Fact]
	public void ResgatarTodasAsLetrasVenceEOMenuSalvaOResultado(){
		Partida.Inicia();
		Partida.Perfil("00000", "00000", "00000", 0, 0, 0, 0, 0);
		Partida.Comandos("click PlanetaLava", "wait 1");
		// Each correct catch moves on to the next letter until the world ends; here five letters,
		// A to E, are rescued.
		while(!SessaoJogo.isFim){
			Partida.Pega((letra, alvo) => letra == alvo);
		}
		Assert.Equal("ABCDE_____________________", Jogador.GetJogador(1).getAlfabetoMaiusculas());
		Partida.Comandos("wait 2");
		Assert.True(Partida.Ativo("BotaoVoltar"));
		// Points are written only once BotaoVoltar is clicked.
		Assert.Equal("00000", Jogador.GetJogador(1).getPontos());
		Partida.Comandos("click BotaoVoltar");
		JogadorObj ana = Jogador.GetJogador(1);
		Assert.Equal(new object[]{"=0000", "12222", "10000", 13}, new object[]{ana.getPontos(), ana.getEstados(), ana.getDificuldades(), ana.getXp()});
	}

	[Fact]
	public void ErrarDepoisDaUltimaVidaPerdeOMundo(){
		Partida.Inicia();
		// The third digit of each string, one point and state 1, belongs to PlanetaTrem.
		Partida.Perfil("00100", "00100", "00000", 0, 0, 0, 0, 0);
		Partida.Comandos("click PlanetaTrem", "wait 1");
		// Three misses use up the three lives; only the fourth one ends the world.
		for(int i = 0; i < 3; i++){
			Partida.Pega((letra, alvo) => letra != alvo);
		}
		Assert.DoesNotContain("GAME OVER!!!", Partida.saida.ToString());
		Partida.Pega((letra, alvo) => letra != alvo);
		Assert.Contains("GAME OVER!!!", Partida.saida.ToString());
		Partida.Comandos("wait 2", "click BotaoVoltar");
		Assert.Equal("00000", Jogador.GetJogador(1).getPontos());
		// Losing clears the points and puts every world at state 2.
		Assert.Equal("22222", Jogador.GetJogador(1).getEstados());
	}

	[Fact]
	public void PausaParaAsPlataformasSomAlternaEOKSaiDoMundo(){
		Partida.Inicia();
		Partida.Perfil("00100", "00100", "00000", 0, 0, 0, 0, 0);
		Partida.Comandos("click PlanetaTrem", "wait 3", "click iconeMenuLateral");
		Assert.True(SessaoJogo.isOnPause && Partida.Ativo("PopUp"));
		// Pausing lowers the volume to 0.1 and stops the platforms.
		Assert.Equal(0.1f, AudioListener.volume);
		float x = Plataformas()[0].transform.position.x;
		Partida.Comandos("wait 3");
		Assert.Equal(x, Plataformas()[0].transform.position.x);
		Partida.Comandos("click BotaoCancel", "wait 1.2");
		Assert.False(SessaoJogo.isOnPause || Partida.Ativo("PopUp"));
		Assert.Equal(1f, AudioListener.volume);
		Partida.Comandos("wait 0.5");
		Assert.True(Plataformas()[0].transform.position.x < x);

		Partida.Comandos("click BotaoSom");
		Assert.True(AudioListener.volume == 0 && Partida.Ativo("SomDesligado") && !Partida.Ativo("SomLigado"));
		Partida.Comandos("click BotaoSom");
		Assert.True(AudioListener.volume == 1 && Partida.Ativo("SomLigado") && !Partida.Ativo("SomDesligado"));

		// OK on the pause box leaves the world, with the same reset as a loss.
		Partida.Comandos("click iconeMenuLateral", "click BotaoOK", "wait 4.5");
		Assert.True(Partida.Ativo("EmotController"));
		Assert.Equal("00000", Jogador.GetJogador(1).getPontos());
		Assert.Equal("22222", Jogador.GetJogador(1).getEstados());
	}

	[Fact]
	public void AjudaSoVemDepoisDeTrintaSegundosSemLetraNova(){
		Partida.Inicia();
		Partida.Perfil("00000", "00000", "00000", 0, 0, 0, 0, 0);
		Partida.Comandos("click PlanetaLava", "wait 1");
		float inicio = Time.time;
		while(!SessaoJogo.isAjuda){
			Partida.Comandos("wait 0.02");
		}
		// The clock starts after the first second in the world, so help that comes about 30 s
		// after entering falls between 28.5 and 30 s here.
		Assert.InRange(Time.time - inicio, 28.5f, 30f);
		Letra ultima = null;
		while(SessaoJogo.isAjuda){
			Partida.Comandos("wait 0.02");
			// While help lasts, the newest letter object spawned is the panel's letter.
			ultima = Engine.objects.Last(o => o.name == "letra").GetComponent<Letra>();
		}
		Assert.Equal(SessaoJogo.LETRA_PAINEL, ultima.nome);

		// A new letter starts the interval again.
		Partida.Pega((letra, alvo) => letra == alvo);
		// 100 steps of 0.02 s make two seconds without help after the catch.
		for(int i = 0; i < 100; i++){
			Partida.Comandos("wait 0.02");
			Assert.False(SessaoJogo.isAjuda);
		}
	}

	[Fact]
	public void AcimaDaDificuldadeUmAsLetrasParecidasValemSoNaOutraCaixa(){
		Partida.Inicia();
		Partida.Perfil("00000", "00000", "22222", 0, 0, 0, 0, 0);
		Partida.Comandos("click PlanetaLava", "wait 1");
		Base baseLetras = Partida.Script<Base>("BaseCollider");
		// A C of either case dropped while the panel shows another letter costs a life.
		Partida.Pega((letra, alvo) => letra.ToUpper() == "C" && alvo.ToUpper() != "C");
		Assert.Equal(2, Vidas());
		while(SessaoJogo.LETRA_PAINEL.ToUpper() != "C"){
			Partida.Pega((letra, alvo) => letra == alvo);
		}
		int acertos = baseLetras.qtdAcertos;
		// With C on the panel, the same letter in the other case counts as a hit and costs no
		// life.
		Partida.Pega((letra, alvo) => letra != alvo && letra.ToUpper() == alvo.ToUpper());
		Assert.Equal(2, Vidas());
		Assert.Equal(acertos + 1, baseLetras.qtdAcertos);

		// Rescued by look-alikes, the letter is kept as the panel showed it.
		PainelLetra painel = Partida.Script<PainelLetra>("PainelLetra");
		// Row 0, index 2 holds the rescue record for C; the loop takes lowercase c whenever the
		// panel shows C.
		while(!SessaoJogo.isFim && painel.letrasResgatadas[0][2] == string.Empty){
			Partida.Pega((letra, alvo) => alvo == "C" ? letra == "c" : letra == alvo);
		}
		Assert.Equal("C", painel.letrasResgatadas[0][2]);
	}

	[Fact]
	public void NoDificilOPainelNaoRepeteLetraNemCaixaLogoDeSaida(){
		// With seed 3 an unchecked case comes twice, with seed 7 an unchecked letter comes back.
		foreach(int semente in new[]{3, 7}){
			Partida.Inicia();
			// Set after Inicia, which sets seed 7, so this seed is the one the world uses.
			UnityEngine.Random.seed = semente;
			Partida.Perfil("00000", "00000", "22222", 0, 0, 0, 0, 0);
			Partida.Comandos("click PlanetaLava", "wait 1");
			string[] letras = new string[3];
			for(int i = 0; i < 3; i++){
				letras[i] = SessaoJogo.LETRA_PAINEL;
				Partida.Pega((letra, alvo) => letra == alvo);
			}
			// Three different letters, with the first two in different cases.
			Assert.Equal(3, letras.Distinct().Count());
			Assert.NotEqual(Auxiliar.hasUpperCase(letras[0]), Auxiliar.hasUpperCase(letras[1]));
		}
	}
}
