/*
 * Tests LoginModel's three entry steps against the shared email and password. Each step validates
 * its input, reports problems through out flags, and calls its func only when the input is valid.
 * SignInButtonIsEnabled is also checked to follow the shared input and request state.
 */
using System.Threading.Tasks;
using UAM_WPF.Models;
using Xunit;

namespace UAM_WPF.Tests
{
    public class LoginModelTests
    {
        /// <summary>
        /// xUnit builds a fresh instance for each test, so this count starts at zero in every test.
        /// </summary>
        private int calls;

        private LoginModel CreateModel(string email, string password = "")
        {
            var model = new LoginModel { Shared = new UAMSharedModel() };
            model.Shared.Email = email;
            model.Shared.Password = password;
            // One counting lambda serves all three funcs, so the tests check only how many calls
            // were made, not which func was called.
            model.StartFunc = model.LoginFunc = model.LoginWithoutPasswordFunc = () =>
            {
                calls++;
                return Task.CompletedTask;
            };
            return model;
        }

        [Fact]
        public void EmailStepRejectsBadEmailWithoutCallingStartFunc()
        {
            Assert.False(CreateModel("user@").StartLogin(out bool emailError));
            Assert.True(emailError);
            Assert.Equal(0, calls);
        }

        [Fact]
        public void EmailStepCallsStartFuncForGoodEmail()
        {
            Assert.True(CreateModel("user@example.com").StartLogin(out bool emailError));
            Assert.False(emailError);
            Assert.Equal(1, calls);
        }

        [Fact]
        public void PasswordStepRejectsEmptyPasswordWithoutCallingLoginFunc()
        {
            // The password defaults to empty, so the email passes and only the password flag is
            // set.
            Assert.False(CreateModel("user@example.com").StartLoginFunc(out bool emailError, out bool passError));
            Assert.False(emailError);
            Assert.True(passError);
            Assert.Equal(0, calls);
        }

        [Fact]
        public void PasswordStepCallsLoginFuncForGoodInput()
        {
            Assert.True(CreateModel("user@example.com", "Secret12").StartLoginFunc(out bool emailError, out bool passError));
            Assert.False(emailError || passError);
            Assert.Equal(1, calls);
        }

        [Fact]
        public void SignInWithoutPasswordChecksTheEmailBeforeCallingItsFunc()
        {
            Assert.False(CreateModel("not an email").StartLoginWithoutPassword(out bool emailError));
            Assert.True(emailError);
            Assert.Equal(0, calls);

            // The counter is shared by both models in this test, so a count of 1 also shows that
            // the rejected call never reached its func.
            Assert.True(CreateModel("user@example.com").StartLoginWithoutPassword(out emailError));
            Assert.False(emailError);
            Assert.Equal(1, calls);
        }

        [Fact]
        public void SignInButtonFollowsTheSharedInputAndRequestState()
        {
            // A null email leaves the button disabled from the start.
            var model = CreateModel(null);
            Assert.False(model.SignInButtonIsEnabled.Value);

            model.Shared.Email = "user@example.com";
            model.Shared.Password = "Secret12";
            // No refresh call is made, so Value must follow changes to the shared properties by
            // itself.
            Assert.True(model.SignInButtonIsEnabled.Value);

            // An active request disables the button even when both inputs are valid.
            model.Shared.IsRequesting = true;
            Assert.False(model.SignInButtonIsEnabled.Value);
        }
    }
}
