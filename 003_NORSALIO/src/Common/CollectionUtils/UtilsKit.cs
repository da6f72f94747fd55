/*
 * Small fluent helpers that read as call chains: raising delegates with null checks, marshalling
 * calls onto an ISynchronizeInvoke target, starting background threads, reading a property by
 * reflection, walking a model's parent chain, type switching, equality checks and argument
 * assertions. Most entry points are static methods that return a small object holding what they
 * captured (an invoker, a model, an object to switch on). That object's methods then do the work,
 * as in Call.Using(invoker).Method(...) or TypeSwitch.On(x).Case<A>(...).Default(...). Apart from
 * loggers, the classes keep no shared state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Exceptions;

using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;

using NORSALIO.Common.StringUtils;
using NORSALIO.WS;
using log4net;

namespace NORSALIO.Common.CollectionUtils
{
    public static class Typeof
    {
        /// <summary>
        /// Returns the compile-time type argument, not the runtime type: a string passed through an
        /// object variable yields typeof(object), and a null argument works because obj is never
        /// read.
        /// </summary>
        public static Type This<ObjectType>(ObjectType obj)
        {
            return typeof(ObjectType);
        }
    }

    /// <summary>
    /// Each overload checks the delegate for null first, so raising an event with no subscribers
    /// does nothing instead of throwing NullReferenceException.
    /// </summary>
    public static class Fire
    {
        public static void Event(Utils.NoArgsAction eventAction)
        {
            if (eventAction != null) eventAction();
        }

        public static void Event(EventHandler handler, object sender, EventArgs args)
        {
            if (handler != null) handler(sender, args);
        }

        /// <summary>
        /// ParamType only has to be T or derive from it, so an argument of a more specific type can
        /// be passed without a cast at the call site.
        /// </summary>
        public static void Event<T, ParamType>(Action<T> eventAction, ParamType arg)
            where ParamType : T
        {
            if (eventAction != null) eventAction(arg);
        }

        public static void Event<T1, T2, ParamType1, ParamType2>(
            Utils.BinaryAction<T1, T2> eventAction, ParamType1 arg1, ParamType2 arg2)
            where ParamType1 : T1
            where ParamType2 : T2
        {
            if (eventAction != null) eventAction(arg1, arg2);
        }

        /// <summary>
        /// Returns a FireWithInvoker that waits until the invoker has run the handler; Async below
        /// returns one that only queues it.
        /// </summary>
        public static FireWithInvoker Using(ISynchronizeInvoke invoker)
        {
            return new FireWithInvoker(invoker, false);
        }

        public static FireWithInvoker Async(ISynchronizeInvoke invoker)
        {
            return new FireWithInvoker(invoker, true);
        }

        /// <summary>
        /// Runs the delegate on a thread-pool thread through delegate BeginInvoke with no callback
        /// and no EndInvoke, so the caller sees neither its completion nor its exceptions.
        /// </summary>
        public static void Async<T>(Action<T> action, T param)
        {
            if (action != null) action.BeginInvoke(param, null, null);
        }

        public static void Async(Utils.NoArgsAction action)
        {
            if (action != null) action.BeginInvoke(null, null);
        }
        public static void Async<First, Second>(Utils.BinaryAction<First, Second> action, First arg1, Second arg2)
        {
            if (action != null) action.BeginInvoke(arg1, arg2, null, null);
        }

        /// <summary>
        /// Holds the marshalling target and the sync/async choice made at construction; every Event
        /// overload packs its arguments into an object array and goes through the private Fire.
        /// </summary>
        public class FireWithInvoker
        {
            private ISynchronizeInvoke invoker;
            private bool async;
            private readonly ILog log = LogManager.GetLogger(typeof(FireWithInvoker));

            public FireWithInvoker(ISynchronizeInvoke invoke, bool asyncCall)
            {
                invoker = invoke;
                async = asyncCall;
            }

            public void Event(Utils.NoArgsAction eventAction)
            {
                // A null argument array is passed because a NoArgsAction takes no parameters.
                Fire(eventAction, null);
            }

            public void Event<T, ParamType>(Action<T> eventAction, ParamType arg)
                where ParamType : T
            {
                Fire(eventAction, new object[] { arg });
            }

            public void Event<T1, T2, ParamType1, ParamType2>(
                Utils.BinaryAction<T1, T2> eventAction, ParamType1 arg1, ParamType2 arg2)
                where ParamType1 : T1
                where ParamType2 : T2
            {
                Fire(eventAction, new object[] { arg1, arg2 });
            }

            /// <summary>
            /// Invoke waits for the target thread to run the delegate and lets its exceptions come
            /// back here, while BeginInvoke only posts it. An InvokeUnavailableException is logged
            /// and swallowed; any other exception reaches the caller.
            /// </summary>
            private void Fire(Delegate eventAction, Object[] args)
            {
                try
                {
                    if (eventAction != null)
                    {
                        if (async) invoker.BeginInvoke(eventAction, args);
                        else invoker.Invoke(eventAction, args);
                    }
                }
                catch (InvokeUnavailableException ex)
                {
                    log.Error(ex);
                }
            }
        }
    }
}

namespace NORSALIO.Common.Utils
{
    public static class Get
    {
        /// <summary>
        /// Each read builds a new getter for the property named HResult, used as
        /// Get.HResult.From(obj).
        /// </summary>
        public static PropertyGetter<int> HResult {
            get { return Property<int>("HResult"); }
        }

        private static PropertyGetter<PropertyType> Property<PropertyType>(string name)
        {
            return new PropertyGetter<PropertyType>(name);
        }
    }

    public class PropertyGetter<PropertyType>
    {
        /// <summary>
        /// The lookup covers non-public instance properties, with the name matched regardless of
        /// case.
        /// </summary>
        private const BindingFlags GET_PROPERTY_FLAGS = BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField | BindingFlags.GetProperty;

        private string name;

        public PropertyGetter(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// With no matching property the default of PropertyType is returned, so for int a missing
        /// property reads as 0. A null obj throws at GetType, and a value of another type throws
        /// InvalidCastException at the cast.
        /// </summary>
        public PropertyType From(object obj)
        {
            Type type = obj.GetType();

            PropertyInfo prop = type.GetProperty(name, GET_PROPERTY_FLAGS);
            if (prop == null) return default(PropertyType);

            return (PropertyType)prop.GetValue(obj, null);
        }
    }

    public static class Create
    {
        public static Pair<FirstType, SecondType> Pair<FirstType, SecondType>(FirstType firstInPair, SecondType secondInPair)
        {
            return new Pair<FirstType, SecondType>(firstInPair, secondInPair);
        }
    }

    public static class Path
    {
        public static ModelPath In(IModel model)
        {
            return new ModelPath(model);
        }

        /// <summary>
        /// Folds the parts left to right with System.IO.Path.Combine, so Combine("a", "b", "c")
        /// gives a\b\c on Windows. A single part comes back unchanged and no parts gives null. A
        /// rooted later part replaces everything before it, as System.IO.Path.Combine does.
        /// </summary>
        public static string Combine(params string[] args)
        {
            if (args.Length == 0) return null;

            string path = args[0];
            for (int i = 1; i < args.Length; i++)
            {
                path = System.IO.Path.Combine(path, args[i]);
            }

            return path;
        }

        public class ModelPath
        {
            private readonly IModel model;

            public ModelPath(IModel model)
            {
                this.model = model;
            }

            /// <summary>
            /// Walks GetParent upward from destination and inserts each entry at the front, so the
            /// list runs from just below the root down to destination. For Root &gt; A &gt; B,
            /// To(B) visits B, then A, stops at Root and returns [A, B]. The root is never
            /// included, and passing the root returns an empty list. The walk also stops when a
            /// parent is not an EntryType, leaving only the lower part of the chain.
            /// </summary>
            public List<EntryType> To<EntryType>(EntryType destination)
                where EntryType : IModelEntry
            {
                List<EntryType> path = new List<EntryType>();

                EntryType next = destination;
                while (next != null && !model.Root.Equals(next))
                {
                    path.Insert(0, next);

                    IModelEntry parent = model.GetParent(next);

                    next = parent is EntryType ? (EntryType)parent : default(EntryType);
                }
                return path;
            }
        }
    }

    public static class Adapt
    {
        /// <summary>
        /// The converter's result is discarded; only its side effects remain.
        /// </summary>
        public static System.Action<ArgType> ToAction<ArgType, ResultType>(Converter<ArgType, ResultType> converter)
        {
            return delegate(ArgType arg)
            {
                converter(arg);
            };
        }

        /// <summary>
        /// The argument is ignored and the action runs with no parameters.
        /// </summary>
        public static System.Action<ArgType> ToAction<ArgType>(NoArgsAction action)
        {
            return delegate(ArgType arg)
            {
                action();
            };
        }

        /// <summary>
        /// The argument is ignored and each call asks the generator for a new result.
        /// </summary>
        public static System.Converter<ArgType, ResultType> ToConverter<ArgType, ResultType>(Generator<ResultType> generator)
        {
            return delegate(ArgType arg)
            {
                return generator();
            };
        }
    }

    public static class With
    {
        public static string Schema(string url, string schema)
        {
            if (!url.Trim().ToLower().StartsWith("http"))
            {
                url = schema + url.Trim();
            }
            return url;
        }
    }

    public static class StartIn
    {
        /// <summary>
        /// Each overload wraps the call in a new thread and hands it to Start. Only a failure to
        /// start that thread reaches userMessage; an exception thrown by the action itself is not
        /// caught here.
        /// </summary>
        public static void Background(NoArgsAction action, IUserMessage userMessage)
        {
            Start(new Thread(delegate()
            {
                action();
            }), userMessage);
        }

        public static void Background<ArgType>(Action<ArgType> action, ArgType arg, IUserMessage userMessage)
        {
            Start(new Thread(delegate()
            {
                action(arg);
            }), userMessage);
        }

        public static void Background<FirstArgType, SecondArgType>(BinaryAction<FirstArgType, SecondArgType> action, FirstArgType first, SecondArgType second, IUserMessage userMessage)
        {
            Start(new Thread(delegate()
            {
                action(first, second);
            }), userMessage);
        }

        private static void Start(Thread thread, IUserMessage userMessage)
        {
            try
            {
                // A background thread is ended when the last foreground thread ends, so work still
                // running at application exit can stop partway.
                thread.IsBackground = true;
                thread.Start();
            }
            catch (Exception exception)
            {
                userMessage.ShowError(exception);
            }
        }
    }

    public static class Do
    {
        /// <summary>
        /// Each read returns a new empty delegate, usable as a default handler so callers need no
        /// null check.
        /// </summary>
        public static NoArgsAction Nothing
        {
            get
            {
                return delegate()
                {
                //nothing
                };
            }
        }

        public static System.Action<ArgType> NothingWith<ArgType>()
        {
            return delegate(ArgType _)
            {
            //nothing
            };
        }

        public static BinaryAction<FirstArgType, SecondArgType> NothingWith<FirstArgType, SecondArgType>()
        {
            return delegate(FirstArgType _1, SecondArgType _2)
            {
            };
        }

        /// <summary>
        /// Puts a no-op in the visitor's file slot so only the folder action does anything;
        /// WithFile fills the slots the other way round.
        /// </summary>
        public static ModelEntryVisitor WithFolder(Action<IFolder> folderAction)
        {
            return new ModelEntryVisitor(ApplyTo<IFile>.Nothing, folderAction);
        }

        public static ModelEntryVisitor WithFile(Action<IFile> fileAction)
        {
            return new ModelEntryVisitor(fileAction, ApplyTo<IFolder>.Nothing);
        }

        /// <summary>
        /// The SSO action takes the middle slot; the plain ServerKey and DefaultServerKey slots get
        /// no-ops.
        /// </summary>
        public static ServerKeyTypeDispatcher WithSsoKey(Action<SsoServerKey> action)
        {
            return new ServerKeyTypeDispatcher(ApplyTo<ServerKey>.Nothing, action, ApplyTo<DefaultServerKey>.Nothing);
        }

        public static IFolderVisitor WithTHRUFolder(Action<THRUFolder> action)
        {
            return new FolderVisitor(action);
        }

        public static IFileVisitor WithTHRUFile(Action<THRUFile> action)
        {
            return new FileVisitor(action, ApplyTo<FSFile>.Nothing);
        }
        
        /// <summary>
        /// The search-folder action takes the third slot, with no-ops for the THRU and FS folder
        /// slots.
        /// </summary>
        public static IFolderVisitor WithSearchFolder(Action<SearchFolder> action)
        {
            return new FolderVisitor(ApplyTo<THRUFolder>.Nothing, ApplyTo<FSFolder>.Nothing, action);
        }       
    }

    public static class Safe
    {
        /// <summary>
        /// A null argument is skipped, so fields that were never created can be passed without a
        /// check.
        /// </summary>
        public static void Dispose(IDisposable disposable)
        {
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }

    public static class Call
    {
        public static Caller Using(ISynchronizeInvoke invoker)
        {
            return new Caller(invoker);
        }

        /// <summary>
        /// Wraps one ISynchronizeInvoke. The Async methods post the delegate through BeginInvoke
        /// and return at once. Method, Generator and Converter block in Invoke until the target
        /// thread has run it, then return its result or rethrow its exception.
        /// </summary>
        public class Caller
        {
            private ISynchronizeInvoke invoker;
            public Caller(ISynchronizeInvoke invoker)
            {
                this.invoker = invoker;
            }

            public void Async(NoArgsAction method)
            {
                invoker.BeginInvoke(method, new object[0]);
            }

            public void Async<ArgType>(Action<ArgType> method, ArgType arg)
            {
                invoker.BeginInvoke(method, new object[] { arg });
            }

            public void Async<FirstArgType, SecondArgType>(BinaryAction<FirstArgType, SecondArgType> method, FirstArgType arg1, SecondArgType arg2)
            {
                invoker.BeginInvoke(method, new object[] { arg1, arg2 });
            }

            public void Method(NoArgsAction method)
            {
                Invoke(method, new object[0]);
            }

            public void Method<ArgType>(Action<ArgType> method, ArgType arg)
            {
                Invoke(method, new object[] { arg });
            }

            public void Method<FirstArg, SecondArg>(BinaryAction<FirstArg, SecondArg> method, FirstArg arg1, SecondArg arg2)
            {
                Invoke(method, new object[] { arg1, arg2 });
            }

            public ResultType Generator<ResultType>(Generator<ResultType> method)
            {
                return (ResultType) Invoke(method, new object[0]);
            }

            /// <summary>
            /// ResultType comes before ArgType in the type parameter list, the reverse of
            /// Converter&lt;ArgType, ResultType&gt;, which matters when type arguments are written
            /// out.
            /// </summary>
            public ResultType Converter<ResultType, ArgType>(Converter<ArgType, ResultType> method, ArgType arg)
            {
                return (ResultType) Invoke(method, new object[] { arg });
            }

            /// <summary>
            /// The delegate is wrapped in a closure that runs on the invoker's thread and stores
            /// either the result or the exception in captured locals. DynamicInvoke wraps errors in
            /// TargetInvocationException, so the loop strips every layer to reach the exception the
            /// target threw. That exception is rethrown on the calling thread, so callers catch its
            /// original type.
            /// </summary>
            private object Invoke(MulticastDelegate action, params object[] args)
            {
                Exception error = null;
                object result = null;

                NoArgsAction invokeAction = delegate()
                {
                    try
                    {
                        result = action.DynamicInvoke(args);
                    }
                    catch (Exception ex)
                    {
                        while (ex is TargetInvocationException)
                        {
                            ex = ex.InnerException;
                        }
                        error = ex;
                    }
                };

                // Invoke blocks until the closure has run, so result and error are set before they
                // are read below.
                invoker.Invoke(invokeAction, new object[0]);

                if (error != null)
                {
                    throw error;
                }

                return result;
            }
        }
    }

    public class Disposing
    {
        /// <summary>
        /// Disposes elements in list order; an exception from one Dispose ends the loop and leaves
        /// the remaining elements undisposed.
        /// </summary>
        public static void All<Type>(IList<Type> list)
            where Type : IDisposable
        {
            foreach (Type disposable in list)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// Passes each list the sequence yields, in turn, to the list overload.
        /// </summary>
        public static void All<Type>(IEnumerable<List<Type>> enumerable)
            where Type : IDisposable
        {
            IEnumerator<List<Type>> iter = enumerable.GetEnumerator();
            while (iter.MoveNext())
            {
                All(iter.Current);
            }
        }
    }

    public static class Generate
    {
        /// <summary>
        /// Fixes ArgType first so Default and Value can be called with only the result type:
        /// Generate.For&lt;string&gt;().Value(5) gives a Converter&lt;string, int&gt; that returns
        /// 5 for any input.
        /// </summary>
        public static Generator<ArgType> For<ArgType>()
        {
            return new Generator<ArgType>();
        }

        public class Generator<ArgType>
        {
            /// <summary>
            /// Ignores the argument and returns default(ResultType), null for reference types and
            /// zero for numbers.
            /// </summary>
            public Converter<ArgType, ResultType> Default<ResultType>()
            {
                return delegate(ArgType arg)
                {
                    return default(ResultType);
                };
            }

            public Converter<ArgType, ResultType> Value<ResultType>(ResultType result)
            {
                return delegate(ArgType arg)
                {
                    return result;
                };
            }
        }
    }

    public static class TypeSwitch
    {
        /// <summary>
        /// In TypeSwitch.On(x).Case&lt;A&gt;(a).Case&lt;B&gt;(b).Default(d) at most one action
        /// runs. Cases are tested in order, so a base type listed before a derived one also takes
        /// the derived objects. A null obj matches no Case because is yields false for null.
        /// </summary>
        public static CaseImpl<BaseType> On<BaseType>(BaseType obj)
        {
            return new CaseImpl<BaseType>(obj);
        }

        public class CaseImpl<BaseType>
        {
            private BaseType obj;

            public CaseImpl(BaseType obj)
            {
                this.obj = obj;
            }

            /// <summary>
            /// On a match the action runs and a FakeSwitch comes back, whose Case, Default and
            /// Assert do nothing, so later branches are skipped. Without a match this is returned
            /// and the next Case tries.
            /// </summary>
            public virtual CaseImpl<BaseType> Case<RequiredType>(Action<RequiredType> action)
                where RequiredType : BaseType
            {
                if (obj is RequiredType)
                {
                    action((RequiredType)obj);
                    return new FakeSwitch<BaseType>(obj);
                }
                return this;
            }

            /// <summary>
            /// Reached with effect only when no Case matched; obj may be null here.
            /// </summary>
            public virtual void Default(Action<BaseType> action)
            {
                action(obj);
            }

            /// <summary>
            /// Throws TypeSwitchAssertionException. It has effect only when no Case matched,
            /// because after a match the chain holds a FakeSwitch whose Assert is empty.
            /// </summary>
            public virtual void Assert()
            {
                throw new TypeSwitchAssertionException();
            }
        }

        public class TypeSwitchAssertionException : System.Exception
        {

        }

        /// <summary>
        /// Returned after the first match; every override is a no-op, so the rest of the chain is
        /// ignored.
        /// </summary>
        private class FakeSwitch<BaseType> : CaseImpl<BaseType>
        {
            public FakeSwitch(BaseType obj)
                : base(obj)
            { }

            public override CaseImpl<BaseType> Case<T>(Action<T> action)
            {
                return this;
            }

            public override void Default(Action<BaseType> action)
            {
            }

            public override void Assert()
            {
            }
        }
    }

    public static class Bind
    {
        /// <summary>
        /// Fixes the second argument: with add(a, b), Second(add, 5) yields an action that runs
        /// add(3, 5) when called with 3. secondArg is captured once, when the binding is made.
        /// </summary>
        public static Action<ArgType> Second<ArgType, SecondArgType>
            (BinaryAction<ArgType, SecondArgType> action, SecondArgType secondArg)
        {
            return delegate(ArgType arg)
            {
                action(arg, secondArg);
            };
        }

        public static Converter<ArgType, ResultType> Second<ArgType, SecondArgType, ResultType>
            (BinaryConverter<ArgType, SecondArgType, ResultType> converter, SecondArgType secondArg)
        {
            return delegate(ArgType arg)
            {
                return converter(arg, secondArg);
            };
        }
    }

    public static class Check
    {
        public static ICheckSyntax<IList<T>> List<T>(IList<T> list)
        {
            return new ListCheckSyntax<T>(list);
        }

        public static ICheckSyntax<T> Value<T>(T value)
        {
            return new ValuesCheckSyntax<T>(value);
        }

        public interface ICheckSyntax<T>
        {
            bool Equals(T rightValue);
        }

        class ListCheckSyntax<T> : ICheckSyntax<IList<T>>
        {
            private IList<T> leftList;

            public ListCheckSyntax(IList<T> left)
            {
                leftList = left;
            }

            /// <summary>
            /// Lists with different counts are unequal. Otherwise each index must hold two nulls or
            /// two values equal by the left element's Equals, so [1, null] equals [1, null] but not
            /// [1, 2].
            /// </summary>
            public bool Equals(IList<T> rightValue)
            {
                if (leftList.Count != rightValue.Count) return false;

                for (int i = 0; i < rightValue.Count; i++)
                {
                    T left = leftList[i];
                    T right = rightValue[i];
                    if ((left == null && right != null) ||
                        (left != null && right == null))
                        return false;

                    if ((left != null && right != null) &&
                        !left.Equals(right))
                        return false;
                }

                return true;
            }
        }

        class ValuesCheckSyntax<T> : ICheckSyntax<T>
        {
            private T val;

            public ValuesCheckSyntax(T val)
            {
                this.val = val;
            }

            /// <summary>
            /// Two nulls count as equal and exactly one null as unequal; otherwise the stored
            /// value's Equals decides.
            /// </summary>
            public bool Equals(T rightValue)
            {
                if (rightValue != null && val != null)
                    return val.Equals(rightValue);

                if (rightValue == null && val == null) return true;

                return false;
            }
        }
    }

    public static class NORSALIOAssert
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(NORSALIOAssert));

        /// <summary>
        /// Logs the argument name before throwing, so the failure is recorded even if the caller
        /// swallows the exception.
        /// </summary>
        public static void ArgumentNotNull(object argument, string name)
        {
            if (argument == null)
            {
                log.Error("Argument with name " + name + " is null");
                throw new ArgumentNullException(name);
            }
        }

        public static void NotNull(object argument, string name)
        {
            ArgumentNotNull(argument, name);
        }

        /// <summary>
        /// Forwards to ArgumentAssert, which throws with the fixed message "Illegal argument"; the
        /// three-argument overload carries the caller's own message instead.
        /// </summary>
        public static void Argument(bool expr, string argName)
        {
            ArgumentAssert(expr, argName);
        }

        public static void Argument(bool expr, string argName, string message)
        {
            if (!expr)
            {
                log.Error("Illegal argument: " + argName + ": " + message);
                throw new ArgumentException(message, argName);
            }
        }

        public static void ArgumentAssert(bool expr, string argName)
        {
            if (!expr)
            {
                log.Error("Illegal argument: " + argName);
                throw new ArgumentException("Illegal argument", argName);
            }
        }
    }
}
