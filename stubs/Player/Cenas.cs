// Stand-in for the Unity player's scene files: builds in code each scene the scripts load, with the
// objects and names they look for. Art and sound are blank placeholders: named sprites and clips.
// Templates that are only instantiated sit under the inactive object "Modelos".
using System;
using System.Linq;
using Assets.Scripts;
using UnityEngine;

namespace Player {
	static class Cenas {
		static readonly string[] mundos = {"Lava", "Deserto", "Trem", "Agua", "Gelo"};
		static readonly string[] bandeiras = {"brasil", "eua", "franca", "espanha", "italia"};

		public static void Monta(string cena){
			// Only 16x9 names are built, because the Screen stub always reports 1920x1080. In
			// Unity, Screen follows the real display. Any other name prints a line and leaves the
			// scene empty, since Engine.Load has already cleared every object.
			switch(cena){
				case "Inicial16x9":
					Inicial();
					break;
				case "Politica16x9":
					Camera("Camera_GUI");
					Botao("BotaoAceitar", null, 0, -30).AddComponent<BotaoAceitar>();
					break;
				case "Vitoria16x9":
					Camera("Camera_GUI");
					Botao("BotaoVoltar", null, 0, -30).AddComponent<BotaoVoltar>();
					break;
				case "Menu16x9":
					Menu();
					break;
				case "Jogo16x9":
					Jogo();
					break;
				default:
					Console.WriteLine("cena desconhecida: " + cena);
					break;
			}
		}

		static GameObject Novo(string nome, GameObject pai, float x = 0, float y = 0, bool ativo = true, float z = 0){
			GameObject objeto = new GameObject(nome);
			objeto.transform.parent = pai == null ? null : pai.transform;
			objeto.transform.position = new Vector3(x, y, z);
			objeto.SetActive(ativo);
			return objeto;
		}

		/// <summary>
		/// A clickable object; z below 0 lies in front of the others.
		/// </summary>
		static GameObject Botao(string nome, GameObject pai, float x, float y, bool ativo = true, float z = 0){
			GameObject botao = Novo(nome, pai, x, y, ativo, z);
			botao.AddComponent<BoxCollider>().size = new Vector3(8, 8, 1);
			return botao;
		}

		static SpriteRenderer Imagem(GameObject objeto, string sprite){
			SpriteRenderer imagem = objeto.AddComponent<SpriteRenderer>();
			imagem.sprite = new Sprite(sprite);
			return imagem;
		}

		static GameObject Camera(string nome){
			GameObject camera = Novo(nome, null, 0, 0, true, -10);
			camera.AddComponent<UnityEngine.Camera>();
			return camera;
		}

		static GameObject Animado(string nome, GameObject pai){
			GameObject objeto = Novo(nome, pai);
			objeto.AddComponent<Animator>();
			return objeto;
		}

		static void Inicial(){
			Camera("CameraGUI").tag = "CameraGUI";
			GameObject controle = Novo("InicialController", null);
			InicialController inicial = controle.AddComponent<InicialController>();
			inicial.audioMenu = Novo("MusicaMenu", null);
			inicial.audioMenu.AddComponent<AudioSource>();
			inicial.audioMenu.AddComponent<AudioLowPassFilter>();
			Botao("BotaoNovo", Animado("anima_botao_novo", null), 0, -30);
			Botao("politica", null, 80, -45);
			GameObject modelos = Novo("Modelos", null, 0, 0, false);
			Imagem(inicial.fundo = Novo("Fundo", modelos), "Fundo");

			// The registration box is both menuCadastro and cadastar.
			GameObject caixa = Novo("Cadastro", null, 0, 0, false);
			Cadastrar cadastrar = caixa.AddComponent<Cadastrar>();
			inicial.menuCadastro = inicial.cadastar = caixa;
			Animado("Anima_box", caixa);
			Animado("Fundo_lock", caixa);
			Botao("Fora", caixa, -85, 45);
			inicial.ConteudoCadastro = Novo("ConteudoCadastro", caixa);
			cadastrar.lblNome = Botao("lblNome", inicial.ConteudoCadastro, 0, 30);
			cadastrar.lblNome.AddComponent<TextMesh>().text = "Nome";
			cadastrar.avataresEscolha = new GameObject[6];
			cadastrar.blockAvatares = new GameObject[6];
			for(int i = 0; i < 6; i++){
				cadastrar.avataresEscolha[i] = Botao("Avatar" + (i + 1), inicial.ConteudoCadastro, i * 20 - 50, 0);
				Imagem(cadastrar.avataresEscolha[i], "Avatar" + (i + 1));
				cadastrar.blockAvatares[i] = Botao("BloqueiaAvatar" + (i + 1), inicial.ConteudoCadastro, i * 20 - 50, 0, false, -1);
			}
			inicial.ConteudoIdioma = Novo("ConteudoIdioma", caixa, 0, 0, false);
			GameObject[] idiomas = new GameObject[5];
			for(int i = 0; i < 5; i++){
				idiomas[i] = Botao(bandeiras[i], inicial.ConteudoIdioma, i * 20 - 40, 0);
				Imagem(idiomas[i], bandeiras[i]);
			}
			inicial.ConteudoIdioma.AddComponent<BloqueiaBandeiras>().blockBandeiras = new GameObject[]{idiomas[4]};

			inicial.popUpExcluir = Novo("PopUpExcluir", null, 0, 0, false);
			Animado("AnimaBoxPopUp", inicial.popUpExcluir);
			Animado("FundoPopUp", inicial.popUpExcluir);
			Botao("BotaoOK", inicial.popUpExcluir, -15, -10, true, -1);
			Botao("BotaoCancel", inicial.popUpExcluir, 15, -10, true, -1);

			inicial.botoesSlot = cadastrar.botoesSlot = new GameObject[3];
			for(int i = 0; i < 3; i++){
				GameObject slot = inicial.botoesSlot[i] = Botao("Slot" + (i + 1), null, i * 60 - 60, 20);
				BotaoController botao = slot.AddComponent<BotaoController>();
				botao.idBotao = i + 1;
				botao.popUpExcluir = inicial.popUpExcluir;
				botao.cadastrar = caixa;
				botao.loadBotao = Novo("Carregando", slot, i * 60 - 60, 20, false);
				botao.lblBotao = Novo("lblBotao", slot, i * 60 - 60, 20).AddComponent<TextMesh>();
				botao.avatares = Enumerable.Range(1, 6).Select(n => Imagem(Novo("IconeAvatar" + n, slot, i * 60 - 60, 20, false), "Avatar" + n).gameObject).ToArray();
				botao.bandeiras = bandeiras.Select(b => Imagem(Novo("Bandeira_" + b, slot, i * 60 - 60, 20, false), b).gameObject).ToArray();
			}
			cadastrar.textFieldStyle = new GUIStyle();
			cadastrar.InitialController = controle;
		}

		/// <summary>
		/// The planet screen: each planet holds one face per state, 0 Neutro, 1 Feliz, 2 Triste.
		/// </summary>
		static void Menu(){
			Camera("Camera_GUI");
			GameObject[] planetas = new GameObject[5];
			for(int i = 0; i < 5; i++){
				planetas[i] = Botao("Planeta" + mundos[i], null, i * 35 - 70, 0);
				PlanetasController planeta = planetas[i].AddComponent<PlanetasController>();
				planeta.idPlaneta = i;
				planeta.estados = new[]{"Neutro", "Feliz", "Triste"}.Select(e => Imagem(Novo(e, planetas[i], i * 35 - 70, 0, false), e).gameObject).ToArray();
			}
			Novo("EmotController", null).AddComponent<EmotController>().planetas = planetas;
		}

		static void Jogo(){
			Camera("Camera_GUI");
			Camera("!CameraJogo").AddComponent<Animator>();
			GameObject modelos = Novo("Modelos", null, 0, 0, false);

			GameObject controle = Novo("JogoController", null);
			JogoController jogo = controle.AddComponent<JogoController>();
			jogo.popUp = Novo("PopUp", controle, 0, 0, false);
			Animado("AnimaBoxPopUp", jogo.popUp);
			Animado("FundoPopUp", jogo.popUp);
			Botao("BotaoOK", jogo.popUp, -15, -10, true, -1);
			Botao("BotaoCancel", jogo.popUp, 15, -10, true, -1);
			Botao("iconeMenuLateral", controle, -85, 45);
			GameObject som = Botao("BotaoSom", controle, -70, 45);
			Imagem(jogo.SomLigado = Novo("SomLigado", som, -70, 45), "SomLigado");
			Imagem(jogo.SomDesligado = Novo("SomDesligado", som, -70, 45, false), "SomDesligado");

			// The progress bars' letters start faint and brighten with each catch.
			BarraProgresso barra = controle.AddComponent<BarraProgresso>();
			barra.pivot = Novo("PivotBarra", null, 0, -50);
			barra.barras = new GameObject[5];
			barra.barras_m = new GameObject[5];
			for(int i = 0; i < 5; i++){
				barra.barras[i] = Novo("Barra" + mundos[i], modelos);
				barra.barras_m[i] = Novo("BarraMinusculas" + mundos[i], modelos);
				foreach(string letraBarra in SessaoJogo.GetLetras(i)){
					Imagem(Novo("Painel_" + letraBarra, barra.barras[i]), letraBarra).color = new Color(1, 1, 1, 0.1f);
					Imagem(Novo("Painel_" + letraBarra.ToLower(), barra.barras_m[i]), letraBarra.ToLower()).color = new Color(1, 1, 1, 0.1f);
				}
			}

			LifeController vidas = controle.AddComponent<LifeController>();
			vidas.life = new GameObject[3];
			Sprite[] avatares = Enumerable.Range(1, 6).Select(n => new Sprite("Avatar" + n)).ToArray();
			for(int i = 0; i < 3; i++){
				vidas.life[i] = Novo("Vida" + (i + 1), controle, 60 + i * 12, 45);
				Vida vida = Animado("PerdeVida", vidas.life[i]).AddComponent<Vida>();
				vida.foto_avatar = Novo("FotoAvatar", vida.gameObject, 60 + i * 12, 45);
				vida.foto_avatar.AddComponent<SpriteRenderer>();
				vida.avatares = new GameObject[]{vida.foto_avatar};
				vida.av1 = avatares[0]; vida.av2 = avatares[1]; vida.av3 = avatares[2];
				vida.av4 = avatares[3]; vida.av5 = avatares[4]; vida.av6 = avatares[5];
			}

			// Lanes 0 to 2 from the top; platforms enter at x 90 and go once past x 40.
			CriaSuportes criador = Novo("CriaSuportes", null).AddComponent<CriaSuportes>();
			criador.pivots = Enumerable.Range(0, 3).Select(n => Novo("Linha" + n, criador.gameObject, 90, 40 - n * 12)).ToArray();
			criador.fundoSuporte = new GameObject[0];
			criador.suporteFromCena = Novo("suporte", modelos);
			Imagem(criador.suporteFromCena, "suporte");
			GameObject letra = Botao("letra", criador.suporteFromCena, 0, 0);
			letra.AddComponent<SpriteRenderer>();
			Letra script = letra.AddComponent<Letra>();
			script.fundoLetra = criador.suporteFromCena;
			script.spLetrasMaiusculas = Auxiliar.ALFABETO.Select(l => new Sprite(l)).ToArray();
			script.spLetrasMinusculas = Auxiliar.ALFABETO.Select(l => new Sprite(l.ToLower())).ToArray();

			GameObject painel = Animado("PainelLetra", null);
			painel.AddComponent<TextMesh>();
			painel.AddComponent<AudioSource>();
			PainelLetra painelLetra = painel.AddComponent<PainelLetra>();
			painelLetra.SonsLetras_pt = Sons("pt");
			painelLetra.SonsLetras_en = Sons("en");
			painelLetra.SonsLetras_fr = Sons("fr");
			painelLetra.SonsLetras_es = Sons("es");
			painelLetra.SonsLetras_it = Sons("it");

			GameObject colisor = Novo("BaseCollider", null, 0, -40);
			BoxCollider caixa = colisor.AddComponent<BoxCollider>();
			caixa.isTrigger = true;
			caixa.size = new Vector3(20, 10, 1);
			Base baseLetras = colisor.AddComponent<Base>();
			baseLetras.scriptPainelLetra = painel;
			baseLetras.scriptController = controle;
			baseLetras.pivot = Novo("PivotBase", null, 0, -30);
			Imagem(baseLetras.prefabAcertou = Novo("acertou", modelos), "acertou");
			Imagem(baseLetras.prefabErrou = Novo("errou", modelos), "errou");

			MudaPlataforma plataforma = Novo("MudaPlataforma", null).AddComponent<MudaPlataforma>();
			plataforma.fundos = Enumerable.Range(0, 10).Select(n => Imagem(Novo("Fundo" + mundos[n / 2] + (n % 2 + 1), plataforma.gameObject), "Fundo" + mundos[n / 2] + (n % 2 + 1)).gameObject).ToArray();
			CarregaFundo cenario = Novo("CarregaFundo", null).AddComponent<CarregaFundo>();
			cenario.cenarioPlaneta = mundos.Select(m => Imagem(Novo("Cenario" + m, cenario.gameObject), "Cenario" + m).gameObject).ToArray();
		}

		static AudioClip[] Sons(string idioma){
			return Auxiliar.ALFABETO.Select(l => new AudioClip(idioma + "_" + l)).ToArray();
		}
	}
}
