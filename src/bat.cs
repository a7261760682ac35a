/*
 * Bat whose stats scale with difficulty and which reverses velocity and facing when it touches
 * anything but a Bullet or GameController.
 */
using UnityEngine;

public class bat : enemy {
    public override void doOnStart()
    {
        // At difficulty 2 a bat deals 40 damage and has 45 hp.
        damage = 30 + (charstats.difficulty * 5);
        hp = 35 + (charstats.difficulty * 5);
    }
    public override void doOnCollEnter(Collision c)
    {
        if (c.gameObject.tag != "Bullet" && c.gameObject.tag != "GameController")
        {
            velocity *= -1;
            if (state == 'R')
            {
                state = 'L';
                GetComponent<charAnimation>().setNumbers(4, 2, 0, 0, 4, 8);
            }
            else if (state == 'L')
            {
                state = 'R';
                GetComponent<charAnimation>().setNumbers(4, 2, 1, 0, 4, 8);
            }
        }
    }
}
