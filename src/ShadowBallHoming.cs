/*
 * A ball that launches sideways at 3 and then curves toward the player's centre as sampled at
 * spawn, not the player's live position. Each calculatePosition call pushes mVelocity toward that
 * point, damps it, and turns the sprite to face its horizontal motion. purge switches once to a
 * burst that does not repeat.
 */
using Microsoft.Xna.Framework;
using System;

namespace lolKitty
{
	class ShadowBallHoming : Projectile
	{
		Vector2 playerPosAtStart;
		public ShadowBallHoming( Vector2 position,
							   Direction direction,
							   Scene scene
							   )
			: base(position, direction, scene)
		{
			mLifeTime = 2.0f;

			// Set hitbox information
			mAABB = new AABB( new Vector2(0,0),
				79,
				79,
				new Vector2( 0, 0),
				new Vector2( 0, 0),
				mDirection);

			// Set render information
			mSpriteProjectile.calibrateDir(Direction.Right);
			mSpriteProjectile.setOrigin( mOriginPosition );
			mSpriteProjectile.setLocalPositions( new Vector2(0,0), new Vector2());
			mSpriteProjectile.frameMgr.setRepeat(true);
			mSpriteProjectile.loadSpriteMap( mScene.mSpriteReg.get(SpriteModel.jimBall) );
			

			if (direction == Direction.Left)
				mVelocity = new Vector2(-3.0f, 0);
			else
				mVelocity = new Vector2(3.0f, 0);

			// Move slowly and accelerate toward the player.
			playerPosAtStart = new Vector2(scene.mPlayer.getBoundingRect().Center.X, scene.mPlayer.getBoundingRect().Center.Y);

		}


		public override void calculatePosition(Microsoft.Xna.Framework.GameTime gameTime)
		{
			Vector2 direction = playerPosAtStart - mOriginPosition;
			// Skipping a zero-length vector avoids normalizing it, which would give NaN
			// components. If the ball sits exactly on the target, the velocity is left untouched.
			if (direction.Length() > 0)
			{
				direction.Normalize();
				// At dt = 1/60 this adds about 0.167 per call. The 0.99 damping applies per call,
				// not per second, so with a steady heading the speed settles near 0.99 × 0.167 /
				// 0.01 ≈ 16.5.
				mVelocity += direction * 10.0f * (float)gameTime.ElapsedGameTime.TotalSeconds;

				// An X velocity of exactly 0 keeps the previous facing.
				if(mVelocity.X <0) mDirection = Direction.Left;
				if(mVelocity.X > 0) mDirection = Direction.Right;

				mVelocity *= 0.99f;

			}

			if (mDirection == Direction.Right)
			{
				mSpriteProjectile.flip(lolKitty.Direction.Right);
			}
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
