/// <summary>
/// A plain value type that holds float, int and bool fields and has no behavior. Because it is a
/// struct, assigning it copies all of these fields.
/// </summary>
public struct stats
{
    public float attackRange;
    public float attackSpeed;
    public int critChance;
    public float bombRadius;
    public int freeBombs;
    public float jumpDamage;
    public float lowLifeDmg;
    public float jumpHeight;
    public int invincibilityDmg;
    public float strikeScale;
    public float knockback;
    public int healOnEquip;
    public bool jumpBonus;
    public bool coinHealing;
    public bool firemagic;
    public bool tripleStrike;
    public bool bombCurse;


}
