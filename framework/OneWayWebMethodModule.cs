using System;
using System.Reflection;
using System.Web;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Runs the OneWay web methods of the instrument web services under Mono, whose ASP.NET hands
    /// OneWay calls to a work queue that it does not implement (WorkItem.Post throws), so that they
    /// would never run. The module answers 202 as OneWay does, then runs the call through the web
    /// service handler's own Invoke. Registered in the web site's web.config.
    /// </summary>
    public class OneWayWebMethodModule : IHttpModule
    {
        private const BindingFlags Instance = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public void Init(HttpApplication application)
        {
            application.PostMapRequestHandler += (sender, e) =>
            {
                IHttpHandler handler = application.Context.Handler;
                if (handler != null && IsOneWay(handler))
                {
                    application.Context.Handler = new OneWayHandler(handler);
                }
            };
        }

        public void Dispose()
        {
        }

        private static object Member(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field.GetValue(target);
                }
                PropertyInfo property = type.GetProperty(name, Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                {
                    return property.GetValue(target, null);
                }
            }
            return null;
        }

        private static FieldInfo Field(object target, string name)
        {
            Type type = target.GetType();
            while (type.GetField(name, Instance | BindingFlags.DeclaredOnly) == null)
            {
                type = type.BaseType;
            }
            return type.GetField(name, Instance | BindingFlags.DeclaredOnly);
        }

        private static object Call(object target, string name)
        {
            Type type = target.GetType();
            while (type.GetMethod(name, Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) == null)
            {
                type = type.BaseType;
            }
            return type.GetMethod(name, Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null).Invoke(target, null);
        }

        private static bool IsOneWay(IHttpHandler handler)
        {
            object protocol = Member(handler, "protocol");
            return protocol != null && true.Equals(Member(protocol, "IsOneWay"));
        }

        /// <summary>
        /// Answers 202, reads the call's parameters and runs it on the request's thread.
        /// </summary>
        private class OneWayHandler : IHttpHandler
        {
            private readonly IHttpHandler handler;

            public OneWayHandler(IHttpHandler handler)
            {
                this.handler = handler;
            }

            public bool IsReusable
            {
                get { return false; }
            }

            public void ProcessRequest(HttpContext context)
            {
                context.Response.StatusCode = 202;
                try
                {
                    object protocol = Member(handler, "protocol");
                    Field(handler, "parameters").SetValue(handler, Call(protocol, "ReadParameters"));
                    Call(handler, "Invoke");
                }
                catch (TargetInvocationException x)
                {
                    TraceLog.WriteException(x.InnerException);
                }
            }
        }
    }
}
