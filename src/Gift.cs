/*
 * Runs a timed free-gift panel. UIManager.giftTime holds the seconds left: Update shows them as
 * hh:mm:ss, and Init shows the claim object once they reach zero. For the first three claims,
 * GetCoins takes the time and coins from the getGiftTime and getGiftCoins tables by index. After
 * that, each claim uses the sum of the three entries, and the tables shift left with that sum
 * appended.
 */
using UnityEngine;

public class Gift : MonoBehaviour {
	public GameObject wait;
	public GameObject get;
	
	public UILabel timeLabel;
	
	private int h;
	private int m;
	private int s;
	
	string hl;
	string ml;
	string sl;
	
	private int coins;
	private int nextCoins;
	
	void Start () {
		Init ();
	}
	
	void Init () {
		if(UIManager.giftTime <= 0)
		{
			NGUITools.SetActive(wait, false);
			NGUITools.SetActive(get, true);
		}
		else 
		{
			NGUITools.SetActive(wait, true);
			NGUITools.SetActive(get, false);
		} 
	}
	
	void Update ()
	{
		// Only an exact zero triggers a recheck here; the starting state comes from Init in Start.
		if(UIManager.giftTime == 0)
		{
			Init();
		}
			 
		// e.g. 3725 seconds gives 1, 2 and 5, shown as "01:02:05".
		h =  UIManager.giftTime / 3600;
        m =  UIManager.giftTime / 60 % 60;
        s =  UIManager.giftTime % 60;
		if(h < 10)
		{
			hl = "0" + h;
		}
		else
		{
			hl = h.ToString();
		}
		
		if(m < 10)
		{
			ml = "0" + m;
		}
		else
		{
			ml = m.ToString();
		}
		
		if(s < 10)
		{
			sl = "0" + s;
		}
		else
		{
			sl = s.ToString();
		}
		
		timeLabel.text = hl + ":" + ml + ":" + sl;
	}
	
	void GetCoins () {
		
		if(UIManager.getGiftIndex < 3)
		{
			UIManager.giftTime = UIManager.getGiftTime[UIManager.getGiftIndex];
			coins = UIManager.getGiftCoins[UIManager.getGiftIndex];
			UIManager.AddGold(coins);
			UIManager.getGiftIndex ++;
			if(UIManager.getGiftIndex == 3)
			{
				nextCoins = UIManager.getGiftCoins[0] + UIManager.getGiftCoins[1] + UIManager.getGiftCoins[2];
			}
			else
			{
				nextCoins = UIManager.getGiftCoins[UIManager.getGiftIndex];
			}
		}
		else
		{
			// e.g. times 60, 120 and 300 give a 480 second wait, and the table becomes 120, 300,
			// 480.
			UIManager.giftTime = UIManager.getGiftTime[0] + UIManager.getGiftTime[1] +UIManager.getGiftTime[2];
			
			UIManager.getGiftTime[0] = UIManager.getGiftTime[1];
			UIManager.getGiftTime[1] = UIManager.getGiftTime[2];
			UIManager.getGiftTime[2] = UIManager.giftTime;
			
			coins = UIManager.getGiftCoins[0] + UIManager.getGiftCoins[1] + UIManager.getGiftCoins[2];
			UIManager.AddGold(coins);
			
			UIManager.getGiftCoins[0] = UIManager.getGiftCoins[1];
			UIManager.getGiftCoins[1] = UIManager.getGiftCoins[2];
			UIManager.getGiftCoins[2] = coins;
			
			nextCoins = UIManager.getGiftCoins[0] + UIManager.getGiftCoins[1] + UIManager.getGiftCoins[2];
		}
		Init();
	}
	
	
}
