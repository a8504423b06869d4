/*
 * Rolls a six-sided die and shows the result twice: as text in diceValueText and as one of six
 * face sprites set on spriteChanger's Image. diceValue keeps the rolled number so other scripts
 * can read it after diceRoll returns.
 */
using UnityEngine;
using UnityEngine.UI;


public class Dice : MonoBehaviour
{
    public Sprite dice1, dice2, dice3, dice4, dice5, dice6;
    public GameObject spriteChanger;
    public Text diceValueText;

    public int diceValue;
    public int diceRng;


    public void Start()
    {
        // Start replaces the assigned reference with the Text component on that same object, then
        // shows the prompt before any roll.
        diceValueText = diceValueText.GetComponent<Text>();
        diceValueText.text = "Roll the dice";
    }

    public void diceRoll()
    {
        // The integer overload excludes its upper bound, so this gives 1 through 6, and each
        // result matches one case below.
        diceRng = Random.Range(1, 7);
        diceValue = diceRng;
        switch(diceRng)
        {
            case 1:
                diceValueText.text = "Dice Rolled: 1";
                ChangeSprite(dice1);
                break;
            case 2:
                diceValueText.text = "Dice Rolled: 2";
                ChangeSprite(dice2);
                break;
            case 3:
                diceValueText.text = "Dice Rolled: 3";
                ChangeSprite(dice3);
                break;
            case 4:
                diceValueText.text = "Dice Rolled: 4";
                ChangeSprite(dice4);
                break;
            case 5:
                diceValueText.text = "Dice Rolled: 5";
                ChangeSprite(dice5);
                break;
            case 6:
                diceValueText.text = "Dice Rolled: 6";
                ChangeSprite(dice6);
                break;
        }
    }
    private void ChangeSprite(Sprite dice)

    {
        spriteChanger.GetComponent<Image>().sprite = dice;
    }
}
