namespace PRILEVIA.NextExtension.Windows.Ui
{
	/// <summary>
	///   Содержит Unicode-символы </summary>
	public static class UnicodeSymbols
	{
		/// <summary>
		///   Дискета</summary>
		public static string Save => "🖫";
	}
}
