/*
 * Sets up a head with a 228 by 180 box and its own sprite map, mIdleDuration 2, firing five shots
 * 0.15 s apart from 135,110 off its origin, each moving left at -2 and drifting down at 0.25.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
class SouthFace : EnemyJalranoFace
{
    public SouthFace(Vector2 position, Scene scene, EnemyJalrano jalrano) : base(position, scene, jalrano)
    {
        mAABB = new AABB(new Vector2(0,0), 228, 180, new Vector2(0,0), new Vector2(0,0), mDirection);

        mSpriteHead = new Sprite();
        mSpriteHead.calibrateDir(Direction.Left);
        mSpriteHead.setOrigin(mOriginPosition);
        mSpriteHead.setLocalPositions(new Vector2(0,0), new Vector2(0,0));
        mSpriteHead.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.jalranoFaceB));
        mSpriteHead.frameMgr.stop();

        mIdleDuration = 2f;
        mAttackPauseDuration = 0.15f;
        // mMaxProjectiles is a float so burstFraction = counter / max divides as floats.
        mMaxProjectiles = 5f;

        mBloodParticles.setLocalPositions(new Vector2(0,0), new Vector2(125,80));
    }

    public override void createProjectile(float burstFraction)
    {
        // The head sound plays only for a volley's first shot, before the base class sets
        // mRoaring.
        if(!mRoaring)
        {
            mScene.mAudioMgr.playAndDispose("jalrano_head_1");
        }

        Projectile a = new DirectionalProjectile(mOriginPosition + new Vector2(135,110),
            Direction.Left, new Vector2(-2,0.25f), mScene, SpriteModel.bBall, SpriteModel.bBurst);
        mProjectileList.Add(a);
    }
}
}
