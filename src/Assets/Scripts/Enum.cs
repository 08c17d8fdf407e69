namespace Assets.Scripts{
	public class Enum{
		/// <summary>
		/// A world's state on the planet screen: 1 is happy, 2 lost, 0 in between.
		/// </summary>
		public enum Estado{
			Resgatado = 1
		}
	}
}
