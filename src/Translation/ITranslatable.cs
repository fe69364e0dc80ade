namespace Translation
{
	/// <summary>
	/// A component whose content follows the current language; Translate runs on a language change.
	/// </summary>
	public interface ITranslatable
	{
		void Translate();
	}
}
