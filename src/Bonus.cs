using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The garage's lucky draw: the prizes run on the panel for a moment, and the one it stops on is
/// paid in coins.
/// </summary>
public class Bonus : MonoBehaviour
{
    static readonly int[] prizes = { 100, 200, 500, 1000, 2000 };
    static readonly System.Random random = new System.Random();

    public Text txtPrize;

    bool running;

    public bool IsOK
    {
        get { return !running; }
    }

    public void StartBonusGame()
    {
        StartCoroutine(Draw());
    }

    IEnumerator Draw()
    {
        running = true;
        int prize = 0;
        for (int i = 0; i < 10; i++)
        {
            prize = prizes[random.Next(prizes.Length)];
            txtPrize.text = prize.ToString();
            yield return new WaitForSeconds(0.1f);
        }
        PlayerManager.Instance.AddCoins(prize);
        CarsViewPresenter.Instance.UpdateCoin();
        running = false;
    }
}
