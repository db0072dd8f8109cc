namespace GALMEZA.Forms
{
	/// <summary>
	/// Zpětné volání pro hlášení průběhu
	/// </summary>
	public interface IProgressCallback
	{
		void Begin(int minimum, int maximum);
		void Begin();
		void SetRange(int minimum, int maximum);
		void SetText(string text);
		void StepTo(int value);
		void Increment(int value);
		/// <summary>
		/// Polled by the worker; true means the work should stop.
		/// </summary>
		bool IsAborting { get; }
		void End();
	}
}
