/*
 * Shows the collected fruit counts and the remaining remakes from static fields, refreshed every
 * frame. The fruit counts go back to 0 whenever a UI object starts. RemakeNumber keeps its value
 * across scene loads, SceneChange lowers it on each death and the win and menu paths reset it to
 * 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI : MonoBehaviour
{
    public static int RemakeNumber =3;
    //这里是同时控制水果数和分数的代码
    public static int FruitsApple ;
    public static int FruitsBanana;
    public static int FruitsPineapple;
    public Text scoreText0;
    public Text scoreText1;
    public Text scoreText2;

    public Text remakenumber; 
    void Start()
    {
        FruitsPineapple =0;
        FruitsApple = 0;
        FruitsBanana = 0;
        
        
        
    }

    // Update is called once per frame
    void Update()
    {
        
        FruitsText();
    }
    private void FruitsText()
    {
        scoreText0.text="X"+FruitsPineapple.ToString();
        remakenumber.text = "X"+RemakeNumber.ToString();
        scoreText1.text = "X"+FruitsApple.ToString();
        scoreText2.text = "X" + FruitsBanana.ToString();
    }
    
}
