/*
 * Sets up one head variant: a 228 by 268 hit box, its own sprite map held stopped until an attack
 * plays it, mIdleDuration 6, and volleys of six shots 0.1 s apart from 60,160 off its origin, with
 * the head sound only on each volley's first shot.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
class EastFace : EnemyJalranoFace
{
    Random mRandom = new Random();

    public EastFace(Vector2 position, Scene scene, EnemyJalrano jalrano) : base(position, scene, jalrano)
    {
        mAABB = new AABB(new Vector2(0,0), 228, 268, new Vector2(0,0), new Vector2(0,0), mDirection);


        mSpriteHead = new Sprite();
        mSpriteHead.calibrateDir(Direction.Left);
        mSpriteHead.setOrigin(mOriginPosition);
        mSpriteHead.setLocalPositions( new Vector2(0,0), new Vector2(0,0));
        mSpriteHead.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.jalranoFaceC));
        mSpriteHead.frameMgr.stop();


        mIdleDuration = 6;
        mAttackPauseDuration = 0.1f;
        mMaxProjectiles = 6;

        mBloodParticles.setLocalPositions(new Vector2(0,0), new Vector2(120,140));
    }

    public override void createProjectile(float burstFraction)
    {
        if(!mRoaring)
        {
            mScene.mAudioMgr.playAndDispose("jalrano_head_2");
        }

        // Horizontal speed is fixed at -2, while the vertical part is NextDouble() - 0.5, so each
        // shot drifts somewhere in [-0.5, 0.5).
        Projectile a = new DirectionalProjectile(mOriginPosition + new Vector2(60,160),
                Direction.Left, new Vector2(-2,(float)mRandom.NextDouble() - 0.5f), mScene, SpriteModel.gBall, SpriteModel.gBurst);
        mProjectileList.Add(a);
    }
}
}
