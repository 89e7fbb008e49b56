using System;
using UnityEngine;

// The player of a practice battle: health, the bullets of the magazine, energy, the fire
// animations still to play and the attack cool-down.
public class PlayerPro
{
    public int hp;
    public int maxHp;
    public int bullets;
    public int maxBullets;
    public int current_energy;
    public int fireAnimNeedTimes;
    public float baseAtkCoolDown = 1.2f;
    private Action<int> lifeCountChanged;

    public PlayerPro(int hp, int bullets)
    {
        maxHp = this.hp = hp;
        maxBullets = this.bullets = bullets;
    }

    public bool isDead()
    {
        return hp <= 0;
    }

    // The frames of a hit reaction (the battle's countdown after a hit), the loss of the hits
    // still to come off and the frames left to take it.
    public const int HitFrames = 30;
    private int hurt;
    private int hurtFrames;

    // A hit (a negative value) is felt over the frames of its reaction: each frame passed (a
    // positive value counts frames) takes an even share, so that by the reaction's end all of it
    // is off. Health stays within 0 and full; a dead player's stays at 0 until relived.
    public void incHP(int value)
    {
        if (value < 0)
        {
            hurt -= value;
            hurtFrames = HitFrames;
            return;
        }
        bool alive = !isDead();
        for (; value > 0 && hurtFrames > 0; value--, hurtFrames--)
        {
            int loss = Mathf.CeilToInt((float)hurt / hurtFrames);
            hurt -= loss;
            hp = Mathf.Max(0, hp - loss);
        }
        if (alive && isDead() && lifeCountChanged != null)
            lifeCountChanged(0);
    }

    // False, and nothing spent, when the magazine holds fewer bullets.
    public bool CostBullet(int count)
    {
        if (bullets < count)
            return false;
        bullets -= count;
        return true;
    }

    public int getCurBullet()
    {
        return bullets;
    }

    public void SubFireAnimTimes(int count)
    {
        fireAnimNeedTimes = Mathf.Max(0, fireAnimNeedTimes - count);
    }

    public void RoundStart()
    {
        fireAnimNeedTimes = 0;
    }

    // Full health again; with refill also a full magazine.
    public void ResetState(bool refill)
    {
        hp = maxHp;
        hurt = hurtFrames = 0;
        fireAnimNeedTimes = 0;
        if (refill)
            bullets = maxBullets;
    }

    public void Restart(bool refill)
    {
        ResetState(refill);
        current_energy = 0;
        if (lifeCountChanged != null)
            lifeCountChanged(1);
    }

    public void PlayerRelive()
    {
        hp = maxHp;
        hurt = hurtFrames = 0;
        if (lifeCountChanged != null)
            lifeCountChanged(1);
    }

    // Told the player's lives: 1 alive, 0 dead.
    public void SetLifeCountChangedAction(Action<int> action)
    {
        lifeCountChanged = action;
    }
}
