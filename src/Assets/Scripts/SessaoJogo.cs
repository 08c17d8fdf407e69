/*
 * Holds static session state shared by the game scripts: the current planet index, the end, pause
 * and spawn flags, the panel letter, the last letter and the help flag. It also holds one letter
 * row per planet index. Row 1 has six letters and the others have five. GetLetras returns the row
 * for a planet, and GetPosLetra finds a letter's index in it.
 */
using System;

namespace Assets.Scripts{
	static class SessaoJogo{
		public static int idPlanetaSessao = 0;
		public static bool isFim = false;
		public static bool isOnPause = false;
		public static bool isGeraSuporte = true;
		
		public static string LETRA_PAINEL;
		public static string LAST_LETRA;
		public static bool isAjuda;
		
		private static readonly String[][] alfabeto = new String[][]{
		new String[]{"A","B","C","D","E"},
		new String[]{"F","G","H","I","J","K"},
		new String[]{"L","M","N","O","P"},
		new String[]{"Q","R","S","T","U"},
		new String[]{"V","W","X","Y","Z"}
		};
		
		public static void SetGeraSuportes(bool value){
			isGeraSuporte = value;
		}
		
		public static void OnPauseGame(){
			isOnPause = true;
		}
		
		public static void OnResumeGame(){
			isOnPause = false;
		}
		
		public static String[] GetLetras(int idPlaneta){
			return alfabeto[idPlaneta];
		}
		
		/// <summary>
		/// Compares without regard to case. If the letter is not in the row it returns 0, the same
		/// result as a match in the first slot.
		/// </summary>
		public static int GetPosLetra(int idPlaneta, String letra){
			int posLetra = 0;
			for(int i = 0; i < alfabeto[idPlaneta].Length ; i++){
				if(alfabeto[idPlaneta][i].ToUpper().Equals(letra.ToUpper())){
					posLetra = i;
					break; 
				}
			}
			return posLetra;
		}
		
		public static int GetTipoLetra(int idPlaneta){
			return Sessao.dificuldades[idPlaneta];
		}
	}
}
