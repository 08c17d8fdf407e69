// Stand-in for the Unity player: starts the game on its first scene and turns typed commands into
// frames and mouse and keyboard input.
using System;
using System.Globalization;
using UnityEngine;

namespace Player {
	public static class Host {
		public static void Inicia(){
			Engine.sceneBuilder = Cenas.Monta;
			Engine.Load("Inicial16x9");
			Engine.Frame();
		}

		/// <summary>
		/// Runs one command line with the frames it needs; false when the line can't be run or names
		/// nothing active.
		/// </summary>
		public static bool Comando(string linha){
			string[] partes = linha.Trim().Split(' ', 2);
			string resto = partes.Length > 1 ? partes[1].Trim() : string.Empty;
			string[] args = resto.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch(partes[0]){
				case "click":
					return Pressiona(resto, resto, 0f);
				case "hold":
					return args.Length == 2 && Pressiona(args[0], args[0], Segundos(args[1]));
				case "drag":
					return args.Length == 2 && Pressiona(args[0], args[1], 0.1f);
				case "type":
					Input.inputString = resto;
					Engine.Frame();
					return true;
				case "key":
					if(!Enum.TryParse(resto, out KeyCode tecla)){
						return false;
					}
					Input.keyPressed = tecla;
					Engine.Frame();
					return true;
				case "wait":
					Espera(Segundos(resto));
					return true;
				case "show":
					Mostra();
					return true;
				case "quit":
					Engine.quit = true;
					return true;
			}
			return false;
		}

		static float Segundos(string texto){
			float.TryParse(texto, NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos);
			return segundos;
		}

		static void Espera(float segundos){
			for(int i = 0; i < Math.Round(segundos / Engine.step) && !Engine.quit; i++){
				Engine.Frame();
			}
		}

		/// <summary>
		/// Presses the mouse over nome, moves it over alvo, holds it for the given seconds and
		/// releases it, then runs one more frame so a scene just loaded starts.
		/// </summary>
		static bool Pressiona(string nome, string alvo, float segundos){
			GameObject objeto = Procura(nome);
			GameObject destino = alvo == nome ? objeto : Procura(alvo);
			if(objeto == null || destino == null){
				return false;
			}
			Input.mousePosition = Camera.main.WorldToScreenPoint(objeto.transform.position);
			Input.mouseButton = true;
			Engine.Frame();
			Input.mousePosition = Camera.main.WorldToScreenPoint(destino.transform.position);
			Espera(segundos);
			Input.mouseButton = false;
			Engine.Frame();
			Engine.Frame();
			return true;
		}

		/// <summary>
		/// An active object by name; "letra:A" is a letter showing A.
		/// </summary>
		static GameObject Procura(string nome){
			GameObject achado = !nome.StartsWith("letra:") ? GameObject.Find(nome) : Engine.objects.Find(o => o.name == "letra" && o.activeInHierarchy && o.GetComponent<SpriteRenderer>().sprite?.name == nome.Substring(6));
			if(achado == null){
				Console.WriteLine("nada ativo com o nome " + nome);
			}
			return achado;
		}

		/// <summary>
		/// Each active object with its text, sprite and alpha, then the text field if one is drawn.
		/// </summary>
		static void Mostra(){
			foreach(GameObject objeto in Engine.objects){
				if(!objeto.activeInHierarchy){
					continue;
				}
				string linha = Caminho(objeto.transform);
				TextMesh texto = objeto.GetComponent<TextMesh>();
				if(texto != null){
					linha += " texto=\"" + texto.text + "\"";
				}
				SpriteRenderer imagem = objeto.GetComponent<SpriteRenderer>();
				if(imagem != null){
					float alpha = imagem.color.a * imagem.material.color.a;
					linha += " sprite=" + (imagem.sprite == null ? "-" : imagem.sprite.name) + " alpha=" + alpha.ToString(CultureInfo.InvariantCulture);
				}
				Console.WriteLine(linha);
			}
			if(GUI.lastTextField != null){
				Console.WriteLine("campo de texto: \"" + GUI.lastTextField + "\"");
			}
		}

		static string Caminho(Transform transform){
			return transform.parent == null ? transform.name : Caminho(transform.parent) + "/" + transform.name;
		}
	}
}
