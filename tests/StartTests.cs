using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace lolKitty
{
    [Collection("game")]
    public class StartTests
    {
        [Fact]
        public void SplashesLeadToTheTitleWhereStartLocksThePad()
        {
            TestGame game = TestGame.Instance;
            Assert.True(game.StepUntilState("title"));
            game.inputRegister.unlock();
            game.Step(10);
            Assert.False(game.inputRegister.isPadValid());
            game.Press(Buttons.Start);
            Assert.True(game.inputRegister.isPadValid());
        }
    }
}
