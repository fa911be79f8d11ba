namespace TaldaLix.Translation {
	/// <summary>
	/// The language ids of ThreeLetterIsoId.
	/// </summary>
	public enum ThreeLetterIsoId
	{
		/* Deutsch */
		deu,

		/* English */
		eng,

		/* Chinese */
		zho,

		/* Greek */
		ell,

		/* Spanish */
		spa,

		/* French */
		fra,

		/* Italian */
		ita,

		/* Netherlands */
		nld,

		/* Turkish */
		tur,

		/* Polish */
		pol,

		/* Portuguese */
		por,

		/* Czech */
		ces,

		/* Slovak */
		slk,

		/* Arab */
		ara,

		/* Korean */
		kor,

		/* Vietnamese*/
		vie
	}
}
