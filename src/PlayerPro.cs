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

    // Health changes by value (a hit is negative) within 0 and full health; a dead player's
    // health stays at 0 until relived.
    public void incHP(int value)
    {
        if (isDead())
            return;
        hp = Mathf.Clamp(hp + value, 0, maxHp);
        if (isDead() && lifeCountChanged != null)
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
        if (lifeCountChanged != null)
            lifeCountChanged(1);
    }

    // Told the player's lives: 1 alive, 0 dead.
    public void SetLifeCountChangedAction(Action<int> action)
    {
        lifeCountChanged = action;
    }
}
