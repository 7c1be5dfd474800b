/*
 * Calls a SOAP web service that has no proxy type built into the program. Each InvokeWebService
 * call downloads the WSDL from url plus "?WSDL", lets ServiceDescriptionImporter turn it into
 * CodeDOM proxy classes under nameSpace, compiles them in memory, and invokes methodName by
 * reflection on a new instance. Nothing is cached between calls, so every call repeats the
 * download and the compile. The three fields are set once at construction and shared by all calls.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using System.Net;
using System.Web.Services.Description;
using Microsoft.CSharp;

namespace WelsaZa.Helper
{
    /// <summary>
    /// 动态调用 WebService：按 WSDL 生成代理类，在内存中编译后反射调用
    /// </summary>
    public class CommonServiceHelper
    {
        private readonly string url;
        private readonly string nameSpace;
        private readonly string serviceName;

        /// <summary>
        /// </summary>
        /// <param name="url">webservice 的地址（不带 ?WSDL）</param>
        /// <param name="nameSpace">生成代理类所用的命名空间</param>
        /// <param name="serviceName">webservice 类名称</param>
        public CommonServiceHelper(string url, string nameSpace, string serviceName)
        {
            this.url = url;
            this.nameSpace = nameSpace;
            this.serviceName = serviceName;
        }

        /// <summary>
        /// 调用 webservice 的方法，出错时抛出异常
        /// </summary>
        /// <param name="methodName">方法名</param>
        /// <param name="args">参数，无参数时为 null</param>
        /// <returns>方法的返回值</returns>
        public object InvokeWebService(string methodName, object[] args)
        {
            //1、获取 WSDL
            ServiceDescription description;
            using (WebClient wc = new WebClient())
            using (Stream stream = wc.OpenRead(url + "?WSDL"))
            {
                description = ServiceDescription.Read(stream);
            }

            //2、生成客户端代理类代码
            ServiceDescriptionImporter importer = new ServiceDescriptionImporter();
            // The empty app-setting key and base URL leave the generated proxy using the address
            // written in the WSDL itself.
            importer.AddServiceDescription(description, "", "");
            CodeNamespace codeNamespace = new CodeNamespace(nameSpace);
            CodeCompileUnit unit = new CodeCompileUnit();
            unit.Namespaces.Add(codeNamespace);
            importer.Import(codeNamespace, unit);

            //3、在内存中编译代理类
            CompilerParameters parameters = new CompilerParameters();
            parameters.GenerateExecutable = false;
            parameters.GenerateInMemory = true;
            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.ReferencedAssemblies.Add("System.Xml.dll");
            parameters.ReferencedAssemblies.Add("System.Web.Services.dll");
            parameters.ReferencedAssemblies.Add("System.Data.dll");
            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                CompilerResults results = provider.CompileAssemblyFromDom(parameters, unit);
                if (results.Errors.HasErrors)
                {
                    // Only the first compiler error goes into the message.
                    throw new Exception("编译 " + url + " 的代理类失败：" + results.Errors[0].ErrorText);
                }

                //4、创建代理实例并反射调用
                Type type = results.CompiledAssembly.GetType(nameSpace + "." + serviceName, true, true);
                object service = Activator.CreateInstance(type);
                // GetMethod returns null for an unknown name, which fails here with
                // NullReferenceException, and an overloaded name throws AmbiguousMatchException.
                // Exceptions thrown inside the service call come back wrapped in
                // TargetInvocationException.
                return type.GetMethod(methodName).Invoke(service, args);
            }
        }
    }
}
