/*
 * A gnome that moves sideways at 3 in its direction and drops straight down once it lines up with
 * where the player stood when it spawned. The player's centre is sampled only in the constructor,
 * so later player movement does not steer it. purge switches once to a burst that does not repeat.
 */
using Microsoft.Xna.Framework;
using System;

namespace lolKitty
{
	class GnomeProjectile : Projectile
	{
		Vector2 playerPosAtStart;
        public GnomeProjectile(Vector2 position,
							   Direction direction,
							   Scene scene
							   )
			: base(position, direction, scene)
		{
			mLifeTime = 3.5f;

			mAABB = new AABB( new Vector2(0,0),
				40,
				128,
				new Vector2( 20, 0),
				new Vector2( 20, 0),
				mDirection);

			mSpriteProjectile.calibrateDir(Direction.Right);
			mSpriteProjectile.setOrigin( mOriginPosition );
			mSpriteProjectile.setLocalPositions( new Vector2(0,0), new Vector2());
            mSpriteProjectile.frameMgr.setRepeat(true);
            mSpriteProjectile.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.gnome));
			

            if (direction == Direction.Left)
                mVelocity = new Vector2(-3.0f, 0);
            else
                mVelocity = new Vector2(3.0f, 0);

			playerPosAtStart = new Vector2(scene.mPlayer.getBoundingRect().Center.X, scene.mPlayer.getBoundingRect().Center.Y);

		}
		public override void calculatePosition(Microsoft.Xna.Framework.GameTime gameTime)
		{
			Rectangle me = getBoundingRect();

			// Only the X distance counts. For example, moving right from x 100 with the snapshot
			// at 160, it drops once its centre passes 145. If it spawns within 15 it drops at
			// once. If the player was behind it, the gap only grows and it never drops.
			if (Math.Abs((playerPosAtStart - new Vector2(me.Center.X, me.Center.Y)).X) < 15.0f)
			{
				mVelocity = new Vector2(0.0f, 4.0f);
			}

			if (mDirection == Direction.Right)
				mSpriteProjectile.flip(lolKitty.Direction.Right);
			else
				mSpriteProjectile.flip(lolKitty.Direction.Left);
		}
		public override void purge()
		{
			if ( mProjectileState != ProjectileState.purge )
			{
				mProjectileState = ProjectileState.purge;
				mSpriteProjectile.loadSpriteMap( mScene.mSpriteReg.get(SpriteModel.jimBallBurst) );
				mSpriteProjectile.frameMgr.setRepeat(false);
				mSpriteProjectile.frameMgr.play();
				if ( mDirection == Direction.Left )
				{
					mSpriteProjectile.flip(lolKitty.Direction.Left);
				}
				else
				{
					mSpriteProjectile.flip(lolKitty.Direction.Right);
				}
			}
		}
	}
}
