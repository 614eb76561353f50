/*
 * A fireball that flies sideways at a fixed speed while easing toward a height picked at random
 * when it spawns. The caller sets its lifetime. calculatePosition rebuilds mVelocity on every call
 * from the direction and the remaining height gap, and plays the fire sound once. purge switches
 * once to a burst that does not repeat.
 */
using Microsoft.Xna.Framework;

namespace lolKitty
{
	class FireBallHeight : Projectile
	{
		/// <summary>
		/// Target Y for the glide: either spawn Y + 80 or spawn Y - 64, each with even odds.
		/// </summary>
		float m_heightTarg;
		int m_flip = 1;
		public FireBallHeight( Vector2 position,
							   Direction direction,
							   float lifeTime,
							   Scene scene
							   )
			: base(position, direction, scene)
		{
			mLifeTime = lifeTime;

			mSpriteProjectile.calibrateDir(Direction.Left);

			mAABB = new AABB( new Vector2(0,0),
				60,
				60,
				new Vector2( 5, 9),
				new Vector2( 90, 9),
				mDirection);


			if ( scene.mRandomizer.NextDouble() > 0.5 )
			{
				m_heightTarg = position.Y + 80;
			}
			else
			{
				m_heightTarg = position.Y - 64;
			}

			// Set render information
			mSpriteProjectile.calibrateDir(Direction.Right);
			mSpriteProjectile.setOrigin( mOriginPosition );
			mSpriteProjectile.setLocalPositions( new Vector2(0,0), new Vector2());
			mSpriteProjectile.frameMgr.setRepeat(true);
			mSpriteProjectile.loadSpriteMap( mScene.mSpriteReg.get(SpriteModel.jimBall) );
			
			if(scene.mRandomizer.NextDouble() > 0.5)
			{
				m_flip = -1;
			}
			
			
		}

		public override void calculatePosition(Microsoft.Xna.Framework.GameTime gameTime)
		{  
			if (mDirection == Direction.Right)
			{
				mSpriteProjectile.flip(lolKitty.Direction.Right);
				// Horizontal speed is reassigned on every call, so it stays at 2.5 whatever else
				// has touched mVelocity.
				mVelocity.X = 2.5f;
			}
			else
			{
				mSpriteProjectile.flip(lolKitty.Direction.Left);
				mVelocity.X = -2.5f;
			}

			// Vertical speed is proportional to the remaining gap. A gap of 80 gives 4.0 and a gap
			// of 40 gives 2.0, so the ball slows as mOriginPosition.Y nears m_heightTarg.
			mVelocity.Y = (m_heightTarg - mOriginPosition.Y)*0.05f;

			// The fire sound plays only once, and only after the ball first comes within the
			// audible area, the 1280x720 screen rectangle grown by a quarter on each side.
			if (!mSoundTriggered)
			{
				onScreenAudible(mScene.mCamera.getScreenRect(1280, 720));
				if (mAudible && !mSoundTriggered)
				{
					mSoundTriggered = true;
					mScene.mAudioMgr.playAndDispose("fireball_fire_1");
				}
			}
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
