/*
 * A web ball that flies in a straight line with a velocity rolled once in the constructor, either
 * spreading forward or rising. calculatePosition is empty, so that velocity never changes. purge
 * switches once to a burst that does not repeat and plays forward.
 */
using Microsoft.Xna.Framework;
using System;

namespace lolKitty
{
	class WebBallRandom : Projectile
	{
		public WebBallRandom(Vector2 position,
													 Direction direction,
													 Boolean rising,
													 Scene scene
													)
			: base(position, direction, scene)
		{
			mLifeTime = 2.0f;

			// Set hitbox information
			mAABB = new AABB( new Vector2(0,0),
				22,
				22,
				new Vector2(2,5),
				new Vector2(2,5),
				mDirection);

			// Set render information
			mSpriteProjectile.calibrateDir(Direction.Right);
			mSpriteProjectile.setOrigin( mOriginPosition );
			mSpriteProjectile.setLocalPositions( new Vector2(0,0), new Vector2());
			mSpriteProjectile.frameMgr.setRepeat(true);
			mSpriteProjectile.loadSpriteMap( mScene.mSpriteReg.get(SpriteModel.sandraBall) );
			mSpriteProjectile.setScale(new Vector2(2.0f, 2.0f));

			mSpriteProjectile.flip(mDirection);
			// When not rising, X is in [1, 2) and Y is in [-2, 2). When rising, X is in [0, 1) and
			// Y is in (-2, -1], since NextDouble is in [0, 1).
			if (!rising)
				mVelocity = new Vector2(1.0f + (float)mScene.mRandomizer.NextDouble()*1, (float)mScene.mRandomizer.NextDouble()*4 - 2);
			else
				mVelocity = new Vector2((float)mScene.mRandomizer.NextDouble() * 1, (float)mScene.mRandomizer.NextDouble() * -1 - 1);
			// Rolled X is never negative, so this sign flip makes X zero or negative for
			// left-facing balls.
			if (direction == Direction.Left)
				mVelocity.X *= -1;
		}

		public override void calculatePosition(Microsoft.Xna.Framework.GameTime gameTime)
		{
		}

		public override void purge()
		{
			if ( mProjectileState != ProjectileState.purge )
			{
				mProjectileState = ProjectileState.purge;
				mSpriteProjectile.loadSpriteMap( mScene.mSpriteReg.get(SpriteModel.sandraBallBurst) );
				mSpriteProjectile.frameMgr.setRepeat(false);
				mSpriteProjectile.frameMgr.setForwardDir(true);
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
