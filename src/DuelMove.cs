/// <summary>
/// One of the 20 duel moves. Element names the icon UI/Sprites/Elements/(Element)ElementIcon.
/// </summary>
public class DuelMove
{
    public string Name;
    public int BaseDamage;
    public int Level;
    public int Accuracy;
    public string Element;
}
