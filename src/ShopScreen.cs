/*
 * A shop screen that shows the saved item counts, coins and level, and sells items for coins.
 * Start runs SaveManager.load if it has not run yet, then fills the labels. Each info button puts
 * a description into the dialog text. Each buy button checks the coin balance, takes the price,
 * raises the item count, calls SaveManager.Save and refreshes the labels, or else shows a
 * not-enough-coins message. Boom, time and laser cost 150, through costs 200 and power costs 400.
 * The play button clears the in-game save flag and loads the GamePlay scene, and the back button
 * loads MainMenu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopScreen : MonoBehaviour
{
    // out to ui
    public Text m_DialogText;
    public Text m_Level;
    public Text m_CoinNumber;

    public Text m_NumBoom;
    public Text m_NumLucky;
    public Text m_NumPower;
    public Text m_NumThrought;
    public Text m_NumLaser;


    // Start is called before the first frame update
    void Start()
    {

        // A null m_Boom means the static fields have not been created yet, and reading them would
        // fail.
        if (SaveManager.m_Boom == null)
        {
            SaveManager.load();
        }

         m_NumBoom.text = SaveManager.m_Boom.NUM.ToString();
         // The time bonus is shown in seconds, hence the "s" suffix.
         m_NumLucky.text = SaveManager.m_TimeAdd.NUM.ToString() + "s";
         m_NumPower.text = SaveManager.m_Power.NUM.ToString();
         m_NumThrought.text = SaveManager.m_Through.NUM.ToString();
         m_NumLaser.text = SaveManager.m_Laser.NUM.ToString();


        m_CoinNumber.text = SaveManager.m_ScoreCurrent.NUM.ToString();

        m_Level.text = SaveManager.m_CurrentLevel.NUM.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void buttonBoom()
    {
        m_DialogText.text = "Boom.";
    }
    public void buttonBuyBoom()
    {
        // The check uses >=, so an exact balance is enough. For example, 160 coins become 10 and
        // the boom count rises by one.
        if (SaveManager.m_ScoreCurrent.NUM >= 150)
        {
            SaveManager.m_ScoreCurrent.NUM -= 150;
            m_DialogText.text = "Thanks You.";
            SaveManager.m_Boom.NUM += 1;
            m_NumBoom.text = SaveManager.m_Boom.NUM.ToString();
            // Saving after both the deduction and the increment stores the two changes together.
            SaveManager.Save();
            m_CoinNumber.text = SaveManager.m_ScoreCurrent.NUM.ToString();
        }
        else
        {
            m_DialogText.text = "Don't enought Coin.";
        }

    }


    public void buttonLucky()
    {
        m_DialogText.text = "More Time: This will increase the time in the next level. pay 150 coin will add 5 second . This is only good for one level.";
    }
    public void buttonBuyTime()
    {
        if (SaveManager.m_ScoreCurrent.NUM >= 150)
        {
            SaveManager.m_ScoreCurrent.NUM -= 150;
            m_DialogText.text = "Thankss You.";
            // Each purchase adds 5 seconds, so two purchases from 0 show "10s".
            SaveManager.m_TimeAdd.NUM +=5;
            m_NumLucky.text = SaveManager.m_TimeAdd.NUM.ToString()+ "s";
            SaveManager.Save();
            m_CoinNumber.text = SaveManager.m_ScoreCurrent.NUM.ToString();
        }
        else
        {
            m_DialogText.text = "Don't enought Coin.";
        }
    }



    public void buttonPower()
    {
        m_DialogText.text = "Power Up: The Miner will reel up object a little faster on 30 seconds.";
    }
    public void buttonBuyPower()
    {
        // Power costs 400 coins, the highest price in the shop.
        if (SaveManager.m_ScoreCurrent.NUM >= 400)
        {
            SaveManager.m_ScoreCurrent.NUM -= 400;
            m_DialogText.text = "Thanks you.";
            SaveManager.m_Power.NUM += 1;
            m_NumPower.text = SaveManager.m_Power.NUM.ToString();
            SaveManager.Save();
            m_CoinNumber.text = SaveManager.m_ScoreCurrent.NUM.ToString();
        }
        else
        {
            m_DialogText.text = "Don't enought Coin.";
        }
    }

    public void buttonLaser()
    {
        m_DialogText.text = "Laser";
    }
    public void buttonBuyLaser()
    {
        if (SaveManager.m_ScoreCurrent.NUM >= 150)
        {
            SaveManager.m_ScoreCurrent.NUM -= 150;
            m_DialogText.text = "Thanks You.";
            SaveManager.m_Laser.NUM+=1;
            m_NumLaser.text = SaveManager.m_Laser.NUM.ToString();
            SaveManager.Save();
            m_CoinNumber.text = SaveManager.m_ScoreCurrent.NUM.ToString();
        }
        else
        {
            m_DialogText.text = "Don't enought Coin.";
        }
    }


    public void buttonThrought()
    {
        m_DialogText.text = "Throud.";
    }
    public void buttonBuyThrought()
    {
        // Through costs 200 coins.
        if (SaveManager.m_ScoreCurrent.NUM >= 200)
        {
            SaveManager.m_ScoreCurrent.NUM -= 200;
            m_DialogText.text = "Thanks You";
            SaveManager.m_Through.NUM +=1;
            m_NumThrought.text = SaveManager.m_Through.NUM.ToString();
            SaveManager.Save();
            m_CoinNumber.text = SaveManager.m_ScoreCurrent.NUM.ToString();
        }
        else
        {
            m_DialogText.text = "Don't enought Coin.";
        }
    }


    public void buttonPlayGame()
    {
        // Flags the coming game as not new and clears the in-game save flag in memory before the
        // scene changes; nothing is saved here.
        GamePlay.m_IsNewGame = false;
        SaveManager.m_IsSaveIngame.NUM = 0;
        SceneManager.LoadScene("GamePlay");
    }

    public void buttonBack()
    {
        SceneManager.LoadScene("MainMenu");
    }

   
}
