/*
 * Drives the start screen through Partida's text commands on fresh prefs. It covers registering
 * into the first free slot, the pages of the registration box, deleting a slot with a long press,
 * opening a session from a filled slot, and quitting. Results are read back from the players saved
 * in Jogador, from which named objects are active, and from the printed output.
 */
using Assets.Scripts;
using UnityEngine;
using Xunit;

public class InicialTests {
	/// <summary>
	/// The label is the first TextMesh on the object named Slot plus the number, or else the first
	/// one found depth first under its children.
	/// </summary>
	static string Rotulo(int slot){
		return GameObject.Find("Slot" + slot).GetComponentInChildren<TextMesh>().text;
	}

	[Fact]
	public void CadastroSalvaNoPrimeiroSlotLivreEBloqueiaOAvatar(){
		Partida.Inicia();
		Partida.Cadastra("Ana Maria", "Avatar2", "brasil");
		JogadorObj ana = Jogador.GetJogador(1);
		// The name is cut to its first eight characters, and the brasil flag gives the language
		// code pt.
		Assert.Equal(new[]{"Ana Mari", "Avatar2", "pt"}, new[]{ana.getNome(), ana.getAvatar(), ana.getIdioma()});
		Assert.Equal("Ana Mari", Rotulo(1));
		Assert.True(Partida.Ativo("IconeAvatar2") && Partida.Ativo("Bandeira_brasil"));
		Assert.False(Partida.Ativo("Cadastro"));

		// The greyed avatar and the locked flag take no click.
		Partida.Comandos("click BotaoNovo", "wait 2", "type Bia", "click Avatar2", "wait 1.2");
		Assert.True(Partida.Ativo("ConteudoCadastro"));
		Partida.Comandos("click Avatar3", "wait 1.2", "click italia", "wait 1.2");
		Assert.True(Partida.Ativo("ConteudoIdioma"));
		// Bia lands in slot 2, the first free one, and the eua flag gives en.
		Partida.Comandos("click eua", "wait 1.2");
		Assert.Equal("Avatar3", Jogador.GetJogador(2).getAvatar());
		Assert.Equal("en", Jogador.GetJogador(2).getIdioma());
	}

	[Fact]
	public void ForaFechaSemSalvarESlotsCheiosNaoAbremACaixa(){
		Partida.Inicia();
		Partida.Comandos("click BotaoNovo", "wait 2", "type Ana", "click Fora", "wait 2.2");
		Assert.False(Partida.Ativo("Cadastro"));
		Assert.Null(Jogador.GetJogador(1));

		Partida.Cadastra("Ana", "Avatar1", "brasil");
		Partida.Cadastra("Bia", "Avatar2", "franca");
		Partida.Cadastra("Caio", "Avatar3", "espanha");
		// All three slots are filled, so the button prints the error and the box never opens.
		Partida.Comandos("click BotaoNovo");
		Assert.Contains("ERRO - Maximo de cadastro possivel!!!", Partida.saida.ToString());
		Assert.False(Partida.Ativo("Cadastro"));
	}

	[Fact]
	public void ToqueLongoExcluiComOKEMantemComCancel(){
		Partida.Inicia();
		Partida.Cadastra("Ana", "Avatar1", "brasil");
		Partida.Cadastra("Bia", "Avatar2", "eua");
		// Slot3 is empty, so a long press there opens no popup.
		Partida.Comandos("hold Slot3 1.5");
		Assert.False(Partida.Ativo("PopUpExcluir"));

		Partida.Comandos("hold Slot2 1.5", "click BotaoCancel", "wait 2");
		Assert.False(Partida.Ativo("PopUpExcluir"));
		Assert.NotNull(Jogador.GetJogador(2));

		Partida.Comandos("hold Slot2 1.5", "click BotaoOK", "wait 2");
		Assert.Null(Jogador.GetJogador(2));
		Assert.NotNull(Jogador.GetJogador(1));
		Assert.Equal("", Rotulo(2));
		Assert.False(Partida.Ativo("IconeAvatar2"));

		// The freed avatar can be picked again.
		Partida.Cadastra("Caio", "Avatar2", "franca");
		Assert.Equal("Caio", Jogador.GetJogador(2).getNome());
	}

	[Fact]
	public void CliqueNoSlotOcupadoIniciaASessao(){
		Partida.Inicia();
		Partida.Cadastra("Ana", "Avatar4", "espanha");
		Partida.Comandos("click Slot2");
		Assert.True(Partida.Ativo("Slot1"));
		Partida.Comandos("click Slot1");
		Assert.True(Sessao.isAtiva);
		Assert.Equal("Avatar4", Sessao.avatar);
		Assert.True(Partida.Ativo("EmotController"));
	}

	[Fact]
	public void EscapeEncerra(){
		Partida.Inicia();
		// Reset before and after, since the flag is static and would otherwise carry into other
		// tests.
		Engine.quit = false;
		Partida.Comandos("key Escape");
		Assert.True(Engine.quit);
		Engine.quit = false;
	}
}
