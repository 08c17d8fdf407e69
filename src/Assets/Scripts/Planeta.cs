namespace Assets.Scripts{
	/// <summary>
	/// A world's points, difficulties and letter cases.
	/// </summary>
	public class Planeta{
		public const int GET_NENHUM_PONTO = 0;
		public const int GET_UM_PONTO = 1;
		public const int GET_DOIS_PONTOS = 2;
		
		public const int DIFICULDADE_FACIL = 0;
		public const int DIFICULDADE_MEDIO = 1;
		
		public const int TIPO_MAIUSCULA = 0;
		public const int TIPO_MINUSCULA = 1;
	}
}
