<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:o="http://schemas.example.org/evnevia/wdd/1.0" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xsi:schemaLocation="http://schemas.example.org/evnevia/wdd/1.0/Order.xsd" exclude-result-prefixes="o xsi">
  <xsl:output method="html" indent="yes"/>
  <xsl:template match="/o:Order">
    <html>
      <head><title>Order <xsl:value-of select="o:Number"/></title></head>
      <body>
        <h1>Order <xsl:value-of select="o:Number"/> of <xsl:value-of select="@Date"/></h1>
        <p><xsl:value-of select="o:Customer/o:Name"/></p>
        <table border="1">
          <tr><th>Code</th><th>Quantity</th></tr>
          <xsl:for-each select="o:Line">
            <tr><td><xsl:value-of select="o:Code"/></td><td><xsl:value-of select="o:Quantity"/></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
