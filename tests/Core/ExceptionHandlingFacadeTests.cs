/*
 * Tests how ExceptionHandlingFacade dispatches exceptions to its handlers. It uses a subclass
 * whose logging and event registration do nothing and whose unhandled fallback only records the
 * exception. Handlers are registered per exception type, and HandleException calls them from the
 * thrown type's nearest registered base outward. A handler that returns false lets the next one up
 * run. An exception with no registered type in its chain goes to the fallback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using Ixtera.GARVEREN.ExceptionHandling;
using Xunit;

namespace Ixtera.Tests.Core
{
    public class ExceptionHandlingFacadeTests
    {
        private sealed class RecordingFacade : ExceptionHandlingFacade
        {
            public readonly List<Exception> Unhandled = new List<Exception>();

            public override void LogException(Exception ex) { }

            public override void RegisterUnHandledExceptionEventHandler() { }

            public override void UnRegisterUnhandledExceptionEventHandler() { }

            protected override void OnUnhandledException(Exception ex)
            {
                Unhandled.Add(ex);
            }
        }

        [Fact]
        public void HandlersRunNearestBaseTypeFirstAndUnhandledFallsBack()
        {
            var facade = new RecordingFacade();
            var calls = new List<string>();
            facade.RegisterCustomExceptionHandler<ArgumentException>(ex => { calls.Add("argument"); return false; });
            facade.RegisterCustomExceptionHandler<SystemException>(ex => { calls.Add("system"); return true; });

            // ArgumentNullException has no handler of its own, so the ArgumentException handler
            // runs first and, returning false, passes on to the SystemException handler.
            facade.HandleException(new ArgumentNullException("x"));
            Assert.Equal(new[] { "argument", "system" }, calls);
            Assert.Empty(facade.Unhandled);

            // No handler in the type's chain: the fallback gets it.
            var other = new ApplicationException("other");
            // ApplicationException isn't a SystemException, so no registered handler lies on its
            // chain.
            facade.HandleException(other);
            Assert.Same(other, Assert.Single(facade.Unhandled));

            // Registering a second handler for the same type throws ArgumentException.
            Assert.Throws<ArgumentException>(() => facade.RegisterCustomExceptionHandler<ArgumentException>(ex => true));
        }

        [Fact]
        public void CompositionErrorsAreReportedAsCustomHandledException()
        {
            var facade = new RecordingFacade();
            var composition = new CompositionException(new[] { new CompositionError("part failed", new InvalidOperationException("inner cause")) });

            // A CompositionException doesn't reach the fallback; the facade throws a
            // CustomHandledException wrapping it, and that exception arrives inside a
            // TargetInvocationException.
            var thrown = Assert.Throws<TargetInvocationException>(() => facade.HandleException(composition));

            var report = Assert.IsType<CustomHandledException>(thrown.InnerException);
            Assert.Same(composition, report.InnerException);
            // The report's message includes the composition error's inner cause.
            Assert.Contains("inner cause", report.Message);
            Assert.Empty(facade.Unhandled);
        }
    }
}
