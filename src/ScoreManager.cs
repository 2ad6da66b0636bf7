/*
 * Running total changed only through AddToScore; a negative amount lowers it.
 */
using Core.Utils;

public class ScoreManager : MonoSingleton<ScoreManager>
{
	public int Score { get; private set; }

	public void AddToScore(int amount)
	{
		this.Score += amount;
	}
}
