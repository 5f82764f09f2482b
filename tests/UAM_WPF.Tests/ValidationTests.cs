/*
 * Tests email validation through the shared model, a ValidationField rule, and whether Computed
 * and ComputedUWP recompute only when a listed dependency changes. It also checks that a
 * Facebook-with-email social registration asks for an email.
 */
using System.Collections.Generic;
using UAM_WPF.Helpers;
using UAM_WPF.Models;
using Xunit;

namespace UAM_WPF.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// Each property goes through Set, so it raises PropertyChanged with its own name, which
        /// lets the computed values filter by name.
        /// </summary>
        private class Source : PropertyChangedBase
        {
            int watched;
            public int Watched
            {
                get => watched;
                set => Set(ref watched, value);
            }

            int other;
            public int Other
            {
                get => other;
                set => Set(ref other, value);
            }
        }

        [Theory]
        [InlineData("user@example.com", true)]
        [InlineData("user@example", false)]
        [InlineData("user example.com", false)]
        [InlineData(null, false)]
        public void SharedModelChecksTheEmail(string email, bool expected)
        {
            // A null email is expected to be invalid rather than to throw.
            Assert.Equal(expected, new UAMSharedModel { Email = email }.IsEmailValid);
        }

        [Fact]
        public void ValidationFieldFollowsItsRule()
        {
            // With ?., a null input gives null, and null >= 8 is false, so null is invalid.
            var field = new ValidationField(input => input?.Length >= 8, "at least 8");

            field.Validate("short");
            Assert.Equal(ValidationStatus.Invalid, field.ValidationStatus);
            field.Validate("long enough");
            Assert.Equal(ValidationStatus.Valid, field.ValidationStatus);
        }

        [Fact]
        public void ComputedValuesRecomputeOnlyForTheirDependencies()
        {
            var source = new Source();
            var dependencies = new List<string> { nameof(Source.Watched) };
            var computed = new Computed(source) { DependenciesName = dependencies, DependencyChangedCallback = () => source.Watched + source.Other };
            var computedUWP = new ComputedUWP<int>(source) { DependenciesName = dependencies, DependencyChangedCallback = () => source.Watched + source.Other };

            // Other is not listed, so nothing recomputes; Value stays 0 even though the callback
            // would now return 5.
            source.Other = 5;
            Assert.Equal(0, computed.Value);
            Assert.Equal(0, computedUWP.Value);
            source.Watched = 1;
            // Changing Watched recomputes the value by reading both properties: 1 + 5 = 6.
            Assert.Equal(6, computed.Value);
            Assert.Equal(6, computedUWP.Value);
        }

        [Fact]
        public void FacebookWithEmailAsksForTheEmail()
        {
            var model = new SocialRegModel { SocialLoginRegNeeded = SocialLoginRegNeeded.FacebookWithEmail };

            Assert.True(model.IsEmailNeeded);
        }
    }
}
