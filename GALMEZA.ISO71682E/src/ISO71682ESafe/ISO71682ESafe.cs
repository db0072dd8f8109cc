namespace GALMEZA.ISO71682ESafe
{
	/// <summary>
	/// Podpora bezpecneho prekladu
	/// </summary>
	public class ISO71682ESafe
	{
		/// <summary>
		/// The class holds no state or behaviour.
		/// </summary>
		public ISO71682ESafe()
		{
		}
	}
}
