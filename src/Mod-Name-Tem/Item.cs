/*
 * A tag that gives a game object a name and a kind.
 */
using Landfall.TABS;

public class Item : UnityEngine.MonoBehaviour
{
    public string name;
    public kind Kind;

    public enum kind
    {
        Weapon,
        Cloth,
        Skill,
        Unit,
        Projectile,
        Other
    }
}
